/*
 * Configures the load-information screen of Form1 in one straight pass: the carrier-percent
 * inputs, the action buttons, the notes, expenses and filter tab pages, the header panel of load,
 * broker, dispatcher, driver, truck and trailer boxes, seven styled grids, two empty tab pages and
 * the login panel. Each step sets layout, text, colors and fonts, adds child controls to their
 * containers, or attaches one of the form's event handlers, so clicks, edits, drags and focus
 * changes are later routed to those handlers. Twenty-one cell style objects are created at the top
 * and used three per grid, and a resource manager bound to Form1 supplies one stored text. Nothing
 * here reads data or branches. Behaviour lives in the handlers, while look, layout and
 * parent-child nesting are decided here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Media;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mail;
using System.Text;
using System.Web;
using System.Windows.Forms;


namespace ELNEBEX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sets properties and handlers on controls it never creates, so those controls must exist
        /// first.
        /// </summary>
        private void InitializeLoadInfo()
        {
            // The 21 style objects are all declared before any is filled, then each is filled just
            // before its grid takes it. They are used in groups of three per grid, always in the
            // order column headers, default cells, row headers. Seven grids times three roles
            // gives the 21: dgvLoadMoreInfo2 takes 1 to 3, dgvLoadOtherInfoOnLoad 4 to 6,
            // dgvLoadMoreInfo 7 to 9, dgvLoadAdditionalInfo 10 to 12, dgvLoadDocuments 13 to 15,
            // dgvLoadAmounts 16 to 18 and dgvLoadStops 19 to 21. No style variable goes to more
            // than one grid property.
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            // The resource manager is bound to the Form1 type, so lookups read the resources
            // stored with that form. In this method it serves a single lookup, the text of
            // richTextBoxDefaultColumnOrder further down.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            // With UseVisualStyleBackColor false, the button paints its face from BackColor
            // instead of the visual-style theme. The same setting is repeated on every colored
            // button below, because a themed face would hide their Navy or Yellow backgrounds.
            this.btnLoadInfoChangeCarrierPercent.TabIndex = 36;
            this.btnLoadInfoChangeCarrierPercent.Text = "Change Carrier Percent For Driver";
            this.btnLoadInfoChangeCarrierPercent.UseVisualStyleBackColor = false;

            // The item order fixes the indexes: 0 is the prompt entry, 1 is Dispatcher and 2 is
            // Driver. Inserting or reordering entries shifts those indexes for anything that reads
            // SelectedIndex rather than the item text.
            this.cmbChangePercentageForID.FormattingEnabled = true;
            this.cmbChangePercentageForID.Items.AddRange(new object[] {
            "--Select Driver Or Dispatcher--",
            "Dispatcher",
            "Driver"});
            // The right column of this group lines up. The combo box starts at x 147 and is 200
            // wide, so it ends at 347. The driver-number box starts at 260 and is 87 wide, so it
            // also ends at 260 + 87 = 347.
            this.cmbChangePercentageForID.Location = new System.Drawing.Point(147, 22);
            this.cmbChangePercentageForID.Name = "cmbChangePercentageForID";
            this.cmbChangePercentageForID.Size = new System.Drawing.Size(200, 23);
            this.cmbChangePercentageForID.TabIndex = 42;
            // The starting Text is the same wording as item 0, so the box opens showing the prompt
            // line rather than being blank.
            this.cmbChangePercentageForID.Text = "--Select Driver Or Dispatcher--";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            // label16 is placed at the left edge of the group on the same row as the combo box (y
            // 22). AutoSize is on, so the 49 by 17 size is only a starting value and the label is
            // re-measured from whatever Text it carries.
            this.label16.Location = new System.Drawing.Point(6, 22);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(49, 17);
            this.label16.TabIndex = 41;
            this.label16.Text = "label16";
            // 
            // txtLoadInfoChangeCarrierPercentDriverNumber
            // 
            this.txtLoadInfoChangeCarrierPercentDriverNumber.Location = new System.Drawing.Point(260, 76);
            // The box sits under the "Driver #" caption, at x 260 and y 76, on the same row as the
            // To box. A plain TextBox accepts any characters, so the preset Text stays an ordinary
            // string until something parses it. Center alignment matches the two percentage boxes
            // beside it.
            this.txtLoadInfoChangeCarrierPercentDriverNumber.Name = "txtLoadInfoChangeCarrierPercentDriverNumber";
            this.txtLoadInfoChangeCarrierPercentDriverNumber.Size = new System.Drawing.Size(87, 24);
            this.txtLoadInfoChangeCarrierPercentDriverNumber.TabIndex = 40;
            this.txtLoadInfoChangeCarrierPercentDriverNumber.Text = "6000";
            this.txtLoadInfoChangeCarrierPercentDriverNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            // The caption sits at (255, 52), directly above the driver-number box at y 76. It uses
            // a bold 11-point font, and AutoSize recomputes the 56 by 18 size from the text.
            this.label48.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Bold);
            this.label48.Location = new System.Drawing.Point(255, 52);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(56, 18);
            this.label48.TabIndex = 39;
            this.label48.Text = "Driver #";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            // "To:" is placed at (146, 78), just left of the To box at (193, 76), so the caption
            // and box share a row. Labels cannot take keyboard focus, so sharing TabIndex 38 with
            // label43 does not change where the Tab key moves.
            this.label44.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Bold);
            this.label44.Location = new System.Drawing.Point(146, 78);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(26, 18);
            this.label44.TabIndex = 38;
            this.label44.Text = "To:";
            // 
            // txtLoadInfoChangeCarrierPercentFrom
            // 
            this.txtLoadInfoChangeCarrierPercentFrom.Location = new System.Drawing.Point(193, 50);
            this.txtLoadInfoChangeCarrierPercentFrom.Name = "txtLoadInfoChangeCarrierPercentFrom";
            this.txtLoadInfoChangeCarrierPercentFrom.Size = new System.Drawing.Size(61, 24);
            this.txtLoadInfoChangeCarrierPercentFrom.TabIndex = 37;
            // The preset Text includes the percent sign, so the box holds a display string, not a
            // bare number. Center alignment keeps short values visually aligned with the To box
            // underneath.
            this.txtLoadInfoChangeCarrierPercentFrom.Text = "12.50%";
            this.txtLoadInfoChangeCarrierPercentFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            // "From:" sits at (145, 52), beside the From box at (193, 50), mirroring how "To:"
            // pairs with the box below.
            this.label43.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Bold);
            this.label43.Location = new System.Drawing.Point(145, 52);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(44, 18);
            this.label43.TabIndex = 38;
            this.label43.Text = "From:";
            // 
            // txtLoadInfoChangeCarrierPercentTo
            // 
            this.txtLoadInfoChangeCarrierPercentTo.Location = new System.Drawing.Point(193, 76);
            this.txtLoadInfoChangeCarrierPercentTo.Name = "txtLoadInfoChangeCarrierPercentTo";
            this.txtLoadInfoChangeCarrierPercentTo.Size = new System.Drawing.Size(61, 24);
            this.txtLoadInfoChangeCarrierPercentTo.TabIndex = 37;
            // This preset uses the same percent format and center alignment as the From box, so
            // the two values read as a matched pair.
            this.txtLoadInfoChangeCarrierPercentTo.Text = "11.00%";
            this.txtLoadInfoChangeCarrierPercentTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            // The email button is Navy with a white bold font. It is placed at (459, 8) and is 177
            // wide, so its right edge is at x 636. UseVisualStyleBackColor must stay false for the
            // Navy face to show.
            this.btnLoadInfoSendDriverEmail.BackColor = System.Drawing.Color.Navy;
            this.btnLoadInfoSendDriverEmail.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.btnLoadInfoSendDriverEmail.ForeColor = System.Drawing.Color.White;
            this.btnLoadInfoSendDriverEmail.Location = new System.Drawing.Point(459, 8);
            this.btnLoadInfoSendDriverEmail.Name = "btnLoadInfoSendDriverEmail";
            this.btnLoadInfoSendDriverEmail.Size = new System.Drawing.Size(177, 27);
            this.btnLoadInfoSendDriverEmail.TabIndex = 1;
            this.btnLoadInfoSendDriverEmail.Text = "Send Email To Driver";
            this.btnLoadInfoSendDriverEmail.UseVisualStyleBackColor = false;

            // The Assign Loads and Add/Edit Adjustment buttons share x 452 and width 197 and are
            // stacked at y 61 and y 95. The first ends at 61 + 32 = 93, leaving a two-pixel gap.
            // MouseOverBackColor under FlatAppearance only takes effect when the button's
            // FlatStyle is Flat.
            this.btnAssignLoads.BackColor = System.Drawing.Color.Navy;
            this.btnAssignLoads.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SteelBlue;
            // GraphicsUnit.Point makes the 12 a size in points. The trailing byte 0 is the GDI
            // character-set argument for the ANSI set. The same font constructor pattern recurs
            // for most headings and boxes below.
            this.btnAssignLoads.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAssignLoads.ForeColor = System.Drawing.Color.White;
            this.btnAssignLoads.Location = new System.Drawing.Point(452, 61);
            this.btnAssignLoads.Name = "btnAssignLoads";
            this.btnAssignLoads.Size = new System.Drawing.Size(197, 32);
            this.btnAssignLoads.TabIndex = 35;
            this.btnAssignLoads.Text = "Assign Loads";
            this.btnAssignLoads.UseVisualStyleBackColor = false;

            // This button shares TabIndex 35 with btnAssignLoads directly above it, so the Tab
            // order between the two follows their z-order.
            this.btnLoadInfoAddEditAdjustments.BackColor = System.Drawing.Color.Navy;
            this.btnLoadInfoAddEditAdjustments.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SteelBlue;
            this.btnLoadInfoAddEditAdjustments.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLoadInfoAddEditAdjustments.ForeColor = System.Drawing.Color.White;
            this.btnLoadInfoAddEditAdjustments.Location = new System.Drawing.Point(452, 95);
            this.btnLoadInfoAddEditAdjustments.Name = "btnLoadInfoAddEditAdjustments";
            this.btnLoadInfoAddEditAdjustments.Size = new System.Drawing.Size(197, 32);
            this.btnLoadInfoAddEditAdjustments.TabIndex = 35;
            this.btnLoadInfoAddEditAdjustments.Text = "Add/Edit Adjustment";
            this.btnLoadInfoAddEditAdjustments.UseVisualStyleBackColor = false;

            // Anchoring to Top, Left and Right keeps the grid's distance to the container's left
            // and right edges, so the grid widens or narrows with the container while its 99-pixel
            // height stays fixed. For example, if the container grows 100 pixels wider, the grid
            // goes from 642 to 742 wide.
            this.dgvLoadAdjustments.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvLoadAdjustments.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // AutoSize for the header height makes the column header row size itself to the header
            // text, and the user cannot drag it to another height.
            this.dgvLoadAdjustments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLoadAdjustments.Location = new System.Drawing.Point(7, 5);
            this.dgvLoadAdjustments.Name = "dgvLoadAdjustments";
            this.dgvLoadAdjustments.Size = new System.Drawing.Size(642, 99);
            this.dgvLoadAdjustments.TabIndex = 33;

            // The SteelBlue BackColor shows on this page because it does not set
            // UseVisualStyleBackColor to true the way tabPage17 and the Filters page do; those two
            // draw the theme background instead. Children added first sit higher in z-order, so
            // btnSettleNotesViewAll is frontmost wherever these four controls overlap.
            this.tabPage8.BackColor = System.Drawing.Color.SteelBlue;
            this.tabPage8.Controls.Add(this.btnSettleNotesViewAll);
            this.tabPage8.Controls.Add(this.btnSettleNotes);
            this.tabPage8.Controls.Add(this.dgvLoadNotes);
            this.tabPage8.Controls.Add(this.dgvLoadAcceptStopsAndTimes);
            // When a page belongs to a TabControl, the tab control sizes each page to its own
            // display area, so this Location and the 655 by 218 Size act as starting values. The
            // same pair is repeated on tabPage17 and tabPageLoadFilters.
            this.tabPage8.Location = new System.Drawing.Point(4, 32);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(655, 218);
            // The two leading spaces are part of the caption and are drawn on the tab.
            this.tabPage8.TabIndex = 5;
            this.tabPage8.Text = "  Notes";
            // 
            // btnSettleNotesViewAll
            // 
            this.btnSettleNotesViewAll.BackColor = System.Drawing.Color.DodgerBlue;
            // The two notes buttons form a column at x 552, each 100 wide, so their right edge is
            // 652, inside the page width of 655. btnSettleNotes covers y 3 to 59, and this button
            // starts at y 60, one pixel below it.
            this.btnSettleNotesViewAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSettleNotesViewAll.ForeColor = System.Drawing.Color.White;
            this.btnSettleNotesViewAll.Location = new System.Drawing.Point(552, 60);
            this.btnSettleNotesViewAll.Name = "btnSettleNotesViewAll";
            this.btnSettleNotesViewAll.Size = new System.Drawing.Size(100, 56);
            this.btnSettleNotesViewAll.TabIndex = 409;
            // Both notes buttons use TabIndex 409, so Tab order between them follows z-order. In
            // tabPage8's Controls list, this button was added first and so is ahead of
            // btnSettleNotes.
            this.btnSettleNotesViewAll.Text = "View All Load Notes";
            this.btnSettleNotesViewAll.UseVisualStyleBackColor = false;
            // 
            // btnSettleNotes
            // 
            this.btnSettleNotes.BackColor = System.Drawing.Color.DodgerBlue;
            // DodgerBlue with white bold 8-point text matches the View All button below, and both
            // are 100 by 56 so their two-line captions fit.
            this.btnSettleNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSettleNotes.ForeColor = System.Drawing.Color.White;
            this.btnSettleNotes.Location = new System.Drawing.Point(552, 3);
            this.btnSettleNotes.Name = "btnSettleNotes";
            this.btnSettleNotes.Size = new System.Drawing.Size(100, 56);
            this.btnSettleNotes.TabIndex = 409;
            this.btnSettleNotes.Text = "View And/Or Add Notes";
            this.btnSettleNotes.UseVisualStyleBackColor = false;
            // 
            // dgvLoadNotes
            // 
            this.dgvLoadNotes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // dgvLoadNotes starts at y 79, just below dgvLoadAcceptStopsAndTimes, which ends at 7
            // + 66 = 73. Because it is hidden, the grid can still be filled and read from code
            // without taking space on screen.
            this.dgvLoadNotes.Location = new System.Drawing.Point(6, 79);
            this.dgvLoadNotes.Name = "dgvLoadNotes";
            this.dgvLoadNotes.Size = new System.Drawing.Size(204, 82);
            this.dgvLoadNotes.TabIndex = 34;
            // Visible false keeps this grid off screen until code shows it, but it stays in
            // tabPage8's Controls list.
            this.dgvLoadNotes.Visible = false;
            // 
            // dgvLoadAcceptStopsAndTimes
            // 
            this.dgvLoadAcceptStopsAndTimes.BackgroundColor = System.Drawing.Color.SteelBlue;
            // The grid's empty background uses SteelBlue, the same color as tabPage8, so any area
            // below the last row blends into the page instead of showing the default grey.
            this.dgvLoadAcceptStopsAndTimes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLoadAcceptStopsAndTimes.Location = new System.Drawing.Point(6, 7);
            this.dgvLoadAcceptStopsAndTimes.Name = "dgvLoadAcceptStopsAndTimes";
            this.dgvLoadAcceptStopsAndTimes.Size = new System.Drawing.Size(420, 66);
            this.dgvLoadAcceptStopsAndTimes.TabIndex = 31;
            // 
            // tabPage17
            // 
            this.tabPage17.Controls.Add(this.dgvLoadFinancialStats);
            // tabPage17 holds two children. With UseVisualStyleBackColor true, the page draws the
            // visual-style background rather than a BackColor.
            this.tabPage17.Controls.Add(this.lblLoadProfitability);
            this.tabPage17.Location = new System.Drawing.Point(4, 32);
            this.tabPage17.Name = "tabPage17";
            this.tabPage17.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage17.Size = new System.Drawing.Size(655, 218);
            this.tabPage17.TabIndex = 6;
            this.tabPage17.Text = "Expenses";
            this.tabPage17.UseVisualStyleBackColor = true;
            // 
            // dgvLoadFinancialStats
            // 
            this.dgvLoadFinancialStats.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // The expenses grid sits at (13, 9) with a sunken Fixed3D border, and its header
            // height follows the header text.
            this.dgvLoadFinancialStats.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLoadFinancialStats.Location = new System.Drawing.Point(13, 9);
            this.dgvLoadFinancialStats.Name = "dgvLoadFinancialStats";
            this.dgvLoadFinancialStats.Size = new System.Drawing.Size(257, 117);
            this.dgvLoadFinancialStats.TabIndex = 33;
            // 
            // lblLoadProfitability
            // 
            this.lblLoadProfitability.AutoSize = true;
            // The profitability label is placed on the right side of the page at x 506. AutoSize
            // sizes it from its text, so the 116 by 18 size is only a starting value.
            this.lblLoadProfitability.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.lblLoadProfitability.Location = new System.Drawing.Point(506, 18);
            this.lblLoadProfitability.Name = "lblLoadProfitability";
            this.lblLoadProfitability.Size = new System.Drawing.Size(116, 18);
            this.lblLoadProfitability.TabIndex = 464;
            this.lblLoadProfitability.Text = "Load Profitability";
            // 
            // tabPageLoadFilters
            // 
            this.tabPageLoadFilters.Controls.Add(this.lblLastLoadNumber);
            // The Filters page holds the summary tab control plus two hidden labels placed below
            // it.
            this.tabPageLoadFilters.Controls.Add(this.tabControlFilteredSummary);
            this.tabPageLoadFilters.Controls.Add(this.label42);
            this.tabPageLoadFilters.Location = new System.Drawing.Point(4, 32);
            this.tabPageLoadFilters.Name = "tabPageLoadFilters";
            this.tabPageLoadFilters.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLoadFilters.Size = new System.Drawing.Size(655, 218);
            this.tabPageLoadFilters.TabIndex = 7;
            this.tabPageLoadFilters.Text = "Filters";
            this.tabPageLoadFilters.UseVisualStyleBackColor = true;
            // 
            // lblLastLoadNumber
            // 
            this.lblLastLoadNumber.AutoSize = true;
            // The label sits at y 185, below the summary tab control, which ends at 10 + 165 =
            // 175. Visible is false, so code can still set and read its Text while the user never
            // sees it.
            this.lblLastLoadNumber.Location = new System.Drawing.Point(12, 185);
            this.lblLastLoadNumber.Name = "lblLastLoadNumber";
            this.lblLastLoadNumber.Size = new System.Drawing.Size(163, 20);
            this.lblLastLoadNumber.TabIndex = 2;
            this.lblLastLoadNumber.Text = "LoadNumberSelected";
            this.lblLastLoadNumber.Visible = false;
            // 
            // tabControlFilteredSummary
            // 
            this.tabControlFilteredSummary.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            // Buttons appearance draws the tabs as push buttons rather than folder tabs. Pages are
            // added in this order, so their indexes are 0 drivers, 1 dispatchers, 2 trucks and 3
            // brokers. Reordering these Add calls changes which page each SelectedIndex value
            // refers to.
            this.tabControlFilteredSummary.Controls.Add(this.tabPageDriverLoads);
            this.tabControlFilteredSummary.Controls.Add(this.tabPageDispatcherLoads);
            this.tabControlFilteredSummary.Controls.Add(this.tabPageTruckLoads);
            this.tabControlFilteredSummary.Controls.Add(this.tabPageBrokerLoads);
            this.tabControlFilteredSummary.Location = new System.Drawing.Point(6, 10);
            this.tabControlFilteredSummary.Name = "tabControlFilteredSummary";
            // SelectedIndex 0 makes the driver page the one shown when the control first appears.
            this.tabControlFilteredSummary.SelectedIndex = 0;
            // The control starts at (6, 10) and is 593 by 165, so its right edge is at 599 and its
            // bottom at 175. That stays inside the 655 by 218 Filters page and leaves room for the
            // two hidden labels at y 178 and 185.
            this.tabControlFilteredSummary.Size = new System.Drawing.Size(593, 165);
            this.tabControlFilteredSummary.TabIndex = 1;
            // 
            // tabPageDriverLoads
            // 
            this.tabPageDriverLoads.Controls.Add(this.dataGridViewDriverLoads);
            // Each of the four pages is placed at (4, 32) and sized 585 by 129, which fits inside
            // the 593 by 165 tab control: 4 + 585 = 589 and 32 + 129 = 161.
            this.tabPageDriverLoads.Location = new System.Drawing.Point(4, 32);
            this.tabPageDriverLoads.Name = "tabPageDriverLoads";
            this.tabPageDriverLoads.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDriverLoads.Size = new System.Drawing.Size(585, 129);
            this.tabPageDriverLoads.TabIndex = 0;
            this.tabPageDriverLoads.Text = "tabPage5";
            this.tabPageDriverLoads.UseVisualStyleBackColor = true;
            // 
            // dataGridViewDriverLoads
            // 
            this.dataGridViewDriverLoads.AllowUserToAddRows = false;
            this.dataGridViewDriverLoads.AllowUserToDeleteRows = false;
            this.dataGridViewDriverLoads.AllowUserToResizeRows = false;
            this.dataGridViewDriverLoads.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDriverLoads.EnableHeadersVisualStyles = false;
            // The driver grid sits at (130, 17), while the dispatcher, truck and broker grids all
            // use (172, 16). All four are 240 by 100.
            this.dataGridViewDriverLoads.Location = new System.Drawing.Point(130, 17);
            this.dataGridViewDriverLoads.Name = "dataGridViewDriverLoads";
            this.dataGridViewDriverLoads.ReadOnly = true;
            this.dataGridViewDriverLoads.RowHeadersVisible = false;
            this.dataGridViewDriverLoads.Size = new System.Drawing.Size(240, 100);
            this.dataGridViewDriverLoads.TabIndex = 0;
            // 
            // tabPageDispatcherLoads
            // 
            this.tabPageDispatcherLoads.Controls.Add(this.dataGridViewDispatcherLoads);
            // The dispatcher page uses the same placement and size as the driver page, and its
            // TabIndex 1 matches its position in the Controls list.
            this.tabPageDispatcherLoads.Location = new System.Drawing.Point(4, 32);
            this.tabPageDispatcherLoads.Name = "tabPageDispatcherLoads";
            this.tabPageDispatcherLoads.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDispatcherLoads.Size = new System.Drawing.Size(585, 129);
            this.tabPageDispatcherLoads.TabIndex = 1;
            this.tabPageDispatcherLoads.Text = "tabPage6";
            this.tabPageDispatcherLoads.UseVisualStyleBackColor = true;
            // 
            // dataGridViewDispatcherLoads
            // 
            this.dataGridViewDispatcherLoads.AllowUserToAddRows = false;
            // This grid has the same display-only settings as the driver grid: no user-added,
            // deleted or resized rows, read-only cells, no row headers and header styles not taken
            // from the theme.
            this.dataGridViewDispatcherLoads.AllowUserToDeleteRows = false;
            this.dataGridViewDispatcherLoads.AllowUserToResizeRows = false;
            this.dataGridViewDispatcherLoads.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDispatcherLoads.EnableHeadersVisualStyles = false;
            this.dataGridViewDispatcherLoads.Location = new System.Drawing.Point(172, 16);
            this.dataGridViewDispatcherLoads.Name = "dataGridViewDispatcherLoads";
            this.dataGridViewDispatcherLoads.ReadOnly = true;
            this.dataGridViewDispatcherLoads.RowHeadersVisible = false;
            this.dataGridViewDispatcherLoads.Size = new System.Drawing.Size(240, 100);
            this.dataGridViewDispatcherLoads.TabIndex = 1;
            // 
            // tabPageTruckLoads
            // 
            this.tabPageTruckLoads.Controls.Add(this.dataGridViewTruckLoads);
            // The truck page is third in the tab control, index 2, with the same placement and
            // size as the other summary pages.
            this.tabPageTruckLoads.Location = new System.Drawing.Point(4, 32);
            this.tabPageTruckLoads.Name = "tabPageTruckLoads";
            this.tabPageTruckLoads.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTruckLoads.Size = new System.Drawing.Size(585, 129);
            this.tabPageTruckLoads.TabIndex = 2;
            this.tabPageTruckLoads.Text = "tabPage5";
            this.tabPageTruckLoads.UseVisualStyleBackColor = true;
            // 
            // dataGridViewTruckLoads
            // 
            this.dataGridViewTruckLoads.AllowUserToAddRows = false;
            // This grid has the same display-only settings as the other summary grids, at the same
            // position and size as the dispatcher grid.
            this.dataGridViewTruckLoads.AllowUserToDeleteRows = false;
            this.dataGridViewTruckLoads.AllowUserToResizeRows = false;
            this.dataGridViewTruckLoads.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTruckLoads.EnableHeadersVisualStyles = false;
            this.dataGridViewTruckLoads.Location = new System.Drawing.Point(172, 16);
            this.dataGridViewTruckLoads.Name = "dataGridViewTruckLoads";
            this.dataGridViewTruckLoads.ReadOnly = true;
            this.dataGridViewTruckLoads.RowHeadersVisible = false;
            this.dataGridViewTruckLoads.Size = new System.Drawing.Size(240, 100);
            this.dataGridViewTruckLoads.TabIndex = 1;
            // 
            // tabPageBrokerLoads
            // 
            this.tabPageBrokerLoads.Controls.Add(this.dataGridViewBrokerLoads);
            // The broker page is the fourth and last summary page, index 3, with the same
            // placement and size as the others.
            this.tabPageBrokerLoads.Location = new System.Drawing.Point(4, 32);
            this.tabPageBrokerLoads.Name = "tabPageBrokerLoads";
            this.tabPageBrokerLoads.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBrokerLoads.Size = new System.Drawing.Size(585, 129);
            this.tabPageBrokerLoads.TabIndex = 3;
            this.tabPageBrokerLoads.Text = "tabPage5";
            this.tabPageBrokerLoads.UseVisualStyleBackColor = true;
            // 
            // dataGridViewBrokerLoads
            // 
            this.dataGridViewBrokerLoads.AllowUserToAddRows = false;
            // This grid has the same display-only settings again, so all four summary grids behave
            // alike for the user.
            this.dataGridViewBrokerLoads.AllowUserToDeleteRows = false;
            this.dataGridViewBrokerLoads.AllowUserToResizeRows = false;
            this.dataGridViewBrokerLoads.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBrokerLoads.EnableHeadersVisualStyles = false;
            this.dataGridViewBrokerLoads.Location = new System.Drawing.Point(172, 16);
            this.dataGridViewBrokerLoads.Name = "dataGridViewBrokerLoads";
            this.dataGridViewBrokerLoads.ReadOnly = true;
            this.dataGridViewBrokerLoads.RowHeadersVisible = false;
            this.dataGridViewBrokerLoads.Size = new System.Drawing.Size(240, 100);
            this.dataGridViewBrokerLoads.TabIndex = 1;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            // This label starts hidden at (191, 178) on the Filters page. Its text is a plain
            // comma-separated string, and nothing here parses it.
            this.label42.Location = new System.Drawing.Point(191, 178);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(355, 20);
            this.label42.TabIndex = 0;
            this.label42.Text = "Email: Driver,Broker,Broker Invoices,Dispatcher,";
            this.label42.Visible = false;
            // 
            // btnLoadInfoNewRateCon
            // 
            this.btnLoadInfoNewRateCon.AllowDrop = true;
            // AllowDrop must be true for the DragOver and DragDrop events below to be raised. A
            // drop only completes when the DragOver handler sets an Effect that the drag source
            // allows.
            this.btnLoadInfoNewRateCon.BackColor = System.Drawing.Color.Yellow;
            this.btnLoadInfoNewRateCon.Font = new System.Drawing.Font("Franklin Gothic Heavy", 9F);
            this.btnLoadInfoNewRateCon.Location = new System.Drawing.Point(4, 456);
            this.btnLoadInfoNewRateCon.Name = "btnLoadInfoNewRateCon";
            this.btnLoadInfoNewRateCon.Size = new System.Drawing.Size(243, 60);
            this.btnLoadInfoNewRateCon.TabIndex = 68;
            // Each \r\n starts a new line in the caption, and the trailing one adds an empty last
            // line. A single & in button text marks a keyboard access key, so && is needed to draw
            // a literal ampersand. The tooltip on the next line uses a single & because tooltip
            // text is shown as written.
            this.btnLoadInfoNewRateCon.Text = "New Load ?\r\n Rate Confirmation\r\nClick Or Drag && Drop Here\r\n";
            // toolTip1 keeps this text linked to the button and shows it while the pointer hovers
            // over it. The other buttons in this area get their tooltips the same way.
            this.toolTip1.SetToolTip(this.btnLoadInfoNewRateCon, "Click or Drag & Drop a Rate Confirmation for a new load");
            this.btnLoadInfoNewRateCon.UseVisualStyleBackColor = false;
            // Click, DragDrop and DragOver each go to a separate handler, so choosing a file by
            // clicking and dropping a file on the button are handled by different methods.
            this.btnLoadInfoNewRateCon.Click += new System.EventHandler(this.btnLoadInfoNewRateCon_Click);
            this.btnLoadInfoNewRateCon.DragDrop += new System.Windows.Forms.DragEventHandler(this.btnLoadInfoNewRateCon_DragDrop);
            this.btnLoadInfoNewRateCon.DragOver += new System.Windows.Forms.DragEventHandler(this.btnLoadInfoNewRateCon_DragOver);
            // 
            // btnLoadInfoViewLastLoad
            // 
            this.btnLoadInfoViewLastLoad.BackColor = System.Drawing.Color.Navy;
            // View Last Load is Navy with a white bold 12-point font, placed at (618, 484) and 153
            // wide. It uses TabIndex 65, the same as Clear Load Data, so Tab order between the two
            // follows z-order.
            this.btnLoadInfoViewLastLoad.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Bold);
            this.btnLoadInfoViewLastLoad.ForeColor = System.Drawing.Color.White;
            this.btnLoadInfoViewLastLoad.Location = new System.Drawing.Point(618, 484);
            this.btnLoadInfoViewLastLoad.Name = "btnLoadInfoViewLastLoad";
            this.btnLoadInfoViewLastLoad.Size = new System.Drawing.Size(153, 29);
            this.btnLoadInfoViewLastLoad.TabIndex = 65;
            this.btnLoadInfoViewLastLoad.Text = "View Last Load";
            // The tooltip text is attached through toolTip1, as with the other buttons in this
            // row.
            this.toolTip1.SetToolTip(this.btnLoadInfoViewLastLoad, "Click to view the load that was last opened");
            this.btnLoadInfoViewLastLoad.UseVisualStyleBackColor = false;
            // Clicking the button runs btnLoadInfoViewLastLoad_Click. This is the button's only
            // event hook here.
            this.btnLoadInfoViewLastLoad.Click += new System.EventHandler(this.btnLoadInfoViewLastLoad_Click);
            // 
            // btnLoadInfoClearLoad
            // 
            this.btnLoadInfoClearLoad.BackColor = System.Drawing.Color.Navy;
            // Clear Load Data is styled like View Last Load, placed at (523, 487) and 153 wide,
            // and wired to its own Click handler.
            this.btnLoadInfoClearLoad.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Bold);
            this.btnLoadInfoClearLoad.ForeColor = System.Drawing.Color.White;
            this.btnLoadInfoClearLoad.Location = new System.Drawing.Point(523, 487);
            this.btnLoadInfoClearLoad.Name = "btnLoadInfoClearLoad";
            this.btnLoadInfoClearLoad.Size = new System.Drawing.Size(153, 29);
            this.btnLoadInfoClearLoad.TabIndex = 65;
            this.btnLoadInfoClearLoad.Text = "Clear Load Data";
            this.toolTip1.SetToolTip(this.btnLoadInfoClearLoad, "Clear Load Info above");
            this.btnLoadInfoClearLoad.UseVisualStyleBackColor = false;
            this.btnLoadInfoClearLoad.Click += new System.EventHandler(this.btnLoadInfoClearLoad_Click);
            // 
            // btnLoadInfoSaveLoad
            // 
            this.btnLoadInfoSaveLoad.BackColor = System.Drawing.Color.Yellow;
            // The Save button is Yellow and keeps the default text color. It sits at (523, 456)
            // and ends at 456 + 29 = 485, just above Clear Load Data at y 487 in the same column.
            this.btnLoadInfoSaveLoad.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Bold);
            this.btnLoadInfoSaveLoad.Location = new System.Drawing.Point(523, 456);
            this.btnLoadInfoSaveLoad.Name = "btnLoadInfoSaveLoad";
            this.btnLoadInfoSaveLoad.Size = new System.Drawing.Size(153, 29);
            this.btnLoadInfoSaveLoad.TabIndex = 64;
            this.btnLoadInfoSaveLoad.Text = "Save Changes";
            this.toolTip1.SetToolTip(this.btnLoadInfoSaveLoad, "Click to save load changes");
            this.btnLoadInfoSaveLoad.UseVisualStyleBackColor = false;
            // Saving is triggered only by this Click handler; nothing in this method saves on
            // focus loss or on edit.
            this.btnLoadInfoSaveLoad.Click += new System.EventHandler(this.btnLoadInfoSaveLoad_Click);
            // 
            // dgvLoadMoreInfo2
            // 
            this.dgvLoadMoreInfo2.BackgroundColor = System.Drawing.Color.Orange;
            // In each grid's three styles, the column-header and row-header styles use the Control
            // back color and wrap text, while the default cell style uses the Window back color
            // and does not wrap. With header wrapping on and AutoSize header height, a long header
            // title breaks onto extra lines and the header row grows. Cells stay one line tall.
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // Style 1 covers the column headers of dgvLoadMoreInfo2. Its header height mode is set
            // on the next line so the wrapped text has room.
            this.dgvLoadMoreInfo2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLoadMoreInfo2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            // Style 2 covers the ordinary cells of this grid. It keeps selection colors tied to
            // the system highlight colors so a selected row looks the same as in other themed
            // lists.
            this.dgvLoadMoreInfo2.DefaultCellStyle = dataGridViewCellStyle2;
            // This grid starts at y 695, five pixels below dgvLoadMoreInfo, which ends at 624 + 66
            // = 690. It is the lowest control placed in this area.
            this.dgvLoadMoreInfo2.Location = new System.Drawing.Point(2, 695);
            this.dgvLoadMoreInfo2.Name = "dgvLoadMoreInfo2";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // Style 3 covers the row-header column of this grid and matches the column-header
            // look.
            this.dgvLoadMoreInfo2.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvLoadMoreInfo2.Size = new System.Drawing.Size(672, 66);
            this.dgvLoadMoreInfo2.TabIndex = 40;
            // CellContentClick fires only when the click lands on a cell's content, such as its
            // text or an embedded button or link, not on empty space in the cell.
            this.dgvLoadMoreInfo2.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLoadMoreInfo2_CellContentClick);
            // 
            // dgvLoadOtherInfoOnLoad
            // 
            this.dgvLoadOtherInfoOnLoad.BackgroundColor = System.Drawing.Color.AliceBlue;
            // This grid has an AliceBlue background and a sunken border. It sits at (2, 519),
            // below the rate-confirmation button, which ends at 456 + 60 = 516.
            this.dgvLoadOtherInfoOnLoad.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // Style 4 provides the column headers for dgvLoadOtherInfoOnLoad and follows the same
            // three-style pattern as the other grids.
            this.dgvLoadOtherInfoOnLoad.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvLoadOtherInfoOnLoad.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            // Style 5 provides the plain cells of this grid, on the Window color without wrapping.
            this.dgvLoadOtherInfoOnLoad.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvLoadOtherInfoOnLoad.Location = new System.Drawing.Point(2, 519);
            this.dgvLoadOtherInfoOnLoad.Name = "dgvLoadOtherInfoOnLoad";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // Style 6 provides the row headers of this grid. No event handler is attached to this
            // grid here.
            this.dgvLoadOtherInfoOnLoad.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvLoadOtherInfoOnLoad.Size = new System.Drawing.Size(672, 77);
            this.dgvLoadOtherInfoOnLoad.TabIndex = 33;
            // 
            // lblLoadInfoLoadDates
            // 
            this.lblLoadInfoLoadDates.AutoSize = true;
            // The dates label uses white text on the form's darker background. AutoSize
            // re-measures it each time its Text changes, so longer text simply widens it to the
            // right from x 287.
            this.lblLoadInfoLoadDates.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoadInfoLoadDates.ForeColor = System.Drawing.Color.White;
            this.lblLoadInfoLoadDates.Location = new System.Drawing.Point(287, 201);
            this.lblLoadInfoLoadDates.Name = "lblLoadInfoLoadDates";
            this.lblLoadInfoLoadDates.Size = new System.Drawing.Size(172, 18);
            this.lblLoadInfoLoadDates.TabIndex = 29;
            this.lblLoadInfoLoadDates.Text = "12/12/2020-12/14/2020";
            // 
            // dgvLoadMoreInfo
            // 
            this.dgvLoadMoreInfo.BackgroundColor = System.Drawing.Color.Orange;
            // This orange grid is placed at y 624. That leaves a 28-pixel gap below
            // dgvLoadOtherInfoOnLoad, which ends at 519 + 77 = 596.
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // Style 7 provides the column headers of dgvLoadMoreInfo, following the same order of
            // header style before height mode as the other grids.
            this.dgvLoadMoreInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvLoadMoreInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            // Style 8 provides this grid's plain cells. Unlike dgvLoadMoreInfo2, this grid gets no
            // click handler here.
            this.dgvLoadMoreInfo.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvLoadMoreInfo.Location = new System.Drawing.Point(2, 624);
            this.dgvLoadMoreInfo.Name = "dgvLoadMoreInfo";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // Style 9 provides this grid's row headers.
            this.dgvLoadMoreInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvLoadMoreInfo.Size = new System.Drawing.Size(672, 66);
            this.dgvLoadMoreInfo.TabIndex = 39;
            // 
            // labelStopsCounter
            // 
            this.labelStopsCounter.AutoSize = true;
            // The label sits at (218, 201), left of the dates label at x 287 on the same row, and
            // starts hidden.
            this.labelStopsCounter.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStopsCounter.ForeColor = System.Drawing.Color.White;
            this.labelStopsCounter.Location = new System.Drawing.Point(218, 201);
            this.labelStopsCounter.Name = "labelStopsCounter";
            this.labelStopsCounter.Size = new System.Drawing.Size(83, 18);
            this.labelStopsCounter.TabIndex = 28;
            this.labelStopsCounter.Text = "Load Dates:";
            this.labelStopsCounter.Visible = false;
            // 
            // dgvLoadAdditionalInfo
            // 
            this.dgvLoadAdditionalInfo.BackgroundColor = System.Drawing.Color.Red;
            // This red grid is placed at (230, 374) and is 444 wide, so its right edge is at 674.
            // It sits beside dgvLoadDocuments, which covers x 3 to 204, on the same row.
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // Style 10 provides this grid's column headers.
            this.dgvLoadAdditionalInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvLoadAdditionalInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            // Style 11 provides this grid's plain cells.
            this.dgvLoadAdditionalInfo.DefaultCellStyle = dataGridViewCellStyle11;
            this.dgvLoadAdditionalInfo.Location = new System.Drawing.Point(230, 374);
            this.dgvLoadAdditionalInfo.Name = "dgvLoadAdditionalInfo";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // Style 12 provides this grid's row headers. No event handler is attached to this grid
            // here.
            this.dgvLoadAdditionalInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvLoadAdditionalInfo.Size = new System.Drawing.Size(444, 83);
            this.dgvLoadAdditionalInfo.TabIndex = 38;
            // 
            // panelLoadNumberCarrier
            // 
            this.panelLoadNumberCarrier.BackColor = System.Drawing.Color.White;
            this.panelLoadNumberCarrier.Controls.Add(this.lblLoadInfoBrokerNumber);
            this.panelLoadNumberCarrier.Controls.Add(this.txtLoadInfoLoadID);
            this.panelLoadNumberCarrier.Controls.Add(this.lblLoadInfoLoadStatus);
            this.panelLoadNumberCarrier.Controls.Add(this.txtLoadInfoDriver2);
            this.panelLoadNumberCarrier.Controls.Add(this.lblLoadInfoLoadNumber);
            this.panelLoadNumberCarrier.Controls.Add(this.txtLoadInfoLoadNumber);
            this.panelLoadNumberCarrier.Controls.Add(this.lblLoadInfoBrokerName);
            this.panelLoadNumberCarrier.Controls.Add(this.txtLoadInfoBrokerName);
            this.panelLoadNumberCarrier.Controls.Add(this.lblLoadInfoDispatcher);
            this.panelLoadNumberCarrier.Controls.Add(this.txtLoadInfoTrailer);
            this.panelLoadNumberCarrier.Controls.Add(this.txtLoadInfoDispatcher);
            this.panelLoadNumberCarrier.Controls.Add(this.lblLoadInfoTrailer);
            this.panelLoadNumberCarrier.Controls.Add(this.lblLoadInfoDriver1);
            this.panelLoadNumberCarrier.Controls.Add(this.txtLoadInfoTruck);
            this.panelLoadNumberCarrier.Controls.Add(this.txtLoadInfoDriver1);
            this.panelLoadNumberCarrier.Controls.Add(this.lblLoadInfoTruck);
            this.panelLoadNumberCarrier.Controls.Add(this.lblLoadInfoDriver2);
            // The panel sits at (4, 4) and is 672 by 115. Inside it, one row of captions sits at y
            // 10 and a second at y 65. The load number and broker name boxes sit at y 40, and the
            // five boxes for dispatcher, drivers, truck and trailer sit at y 87.
            this.panelLoadNumberCarrier.Location = new System.Drawing.Point(4, 4);
            this.panelLoadNumberCarrier.Name = "panelLoadNumberCarrier";
            this.panelLoadNumberCarrier.Size = new System.Drawing.Size(672, 115);
            this.panelLoadNumberCarrier.TabIndex = 37;
            // 
            // lblLoadInfoBrokerNumber
            // 
            this.lblLoadInfoBrokerNumber.AutoSize = true;
            // The broker number label starts hidden at the far right (610, 45). It stays in the
            // panel, so its Text remains available to code.
            this.lblLoadInfoBrokerNumber.Font = new System.Drawing.Font("Calibri", 10F);
            this.lblLoadInfoBrokerNumber.Location = new System.Drawing.Point(610, 45);
            this.lblLoadInfoBrokerNumber.Name = "lblLoadInfoBrokerNumber";
            this.lblLoadInfoBrokerNumber.Size = new System.Drawing.Size(53, 17);
            this.lblLoadInfoBrokerNumber.TabIndex = 32;
            this.lblLoadInfoBrokerNumber.Text = "Broker#";
            this.lblLoadInfoBrokerNumber.Visible = false;
            // 
            // txtLoadInfoLoadID
            // 
            this.txtLoadInfoLoadID.ForeColor = System.Drawing.Color.Black;
            // This text box has no handlers and starts hidden. It can hold a value that code sets
            // and reads without the user editing it.
            this.txtLoadInfoLoadID.Location = new System.Drawing.Point(569, 18);
            this.txtLoadInfoLoadID.Name = "txtLoadInfoLoadID";
            this.txtLoadInfoLoadID.Size = new System.Drawing.Size(100, 20);
            this.txtLoadInfoLoadID.TabIndex = 31;
            this.txtLoadInfoLoadID.Visible = false;
            // 
            // lblLoadInfoLoadStatus
            // 
            this.lblLoadInfoLoadStatus.AutoSize = true;
            // The Fixed3D border and Popup FlatStyle give the status label a raised, framed look.
            // Its Franklin-style 14-point font is larger than the surrounding captions.
            this.lblLoadInfoLoadStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLoadInfoLoadStatus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblLoadInfoLoadStatus.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
            this.lblLoadInfoLoadStatus.Location = new System.Drawing.Point(365, 11);
            this.lblLoadInfoLoadStatus.Name = "lblLoadInfoLoadStatus";
            this.lblLoadInfoLoadStatus.Size = new System.Drawing.Size(118, 26);
            this.lblLoadInfoLoadStatus.TabIndex = 30;
            this.lblLoadInfoLoadStatus.Text = "Load Status";
            // 
            // txtLoadInfoDriver2
            // 
            this.txtLoadInfoDriver2.BackColor = System.Drawing.Color.White;
            // CharacterCasing.Upper turns typed letters into capitals, so typing "ab12" shows
            // "AB12". The PanEast cursor is shown while the pointer is over the box. This casing
            // and cursor setup is shared by the header boxes below.
            this.txtLoadInfoDriver2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLoadInfoDriver2.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtLoadInfoDriver2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoadInfoDriver2.Location = new System.Drawing.Point(272, 87);
            this.txtLoadInfoDriver2.Name = "txtLoadInfoDriver2";
            this.txtLoadInfoDriver2.Size = new System.Drawing.Size(129, 26);
            this.txtLoadInfoDriver2.TabIndex = 22;
            this.txtLoadInfoDriver2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // TextChanged is raised for every change to Text, including values assigned from code.
            // Filling this box programmatically therefore runs txtLoadInfoDriver2_TextChanged just
            // as typing does.
            this.txtLoadInfoDriver2.TextChanged += new System.EventHandler(this.txtLoadInfoDriver2_TextChanged);
            // The Enter and Leave pair EnterInputs_Enter and LeaveInputs_Leave is attached to six
            // boxes: broker name, dispatcher, driver 1, driver 2, truck and trailer. A change to
            // either shared handler affects all six.
            this.txtLoadInfoDriver2.Enter += new System.EventHandler(this.EnterInputs_Enter);
            this.txtLoadInfoDriver2.Leave += new System.EventHandler(this.LeaveInputs_Leave);
            // 
            // lblLoadInfoLoadNumber
            // 
            this.lblLoadInfoLoadNumber.AutoSize = true;
            // The load number heading uses a 15-point heavy font, with the load number box placed
            // directly below it at y 40.
            this.lblLoadInfoLoadNumber.Font = new System.Drawing.Font("Franklin Gothic Heavy", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoadInfoLoadNumber.Location = new System.Drawing.Point(52, 10);
            this.lblLoadInfoLoadNumber.Name = "lblLoadInfoLoadNumber";
            this.lblLoadInfoLoadNumber.Size = new System.Drawing.Size(139, 25);
            this.lblLoadInfoLoadNumber.TabIndex = 15;
            this.lblLoadInfoLoadNumber.Text = "Load Number";
            // 
            // txtLoadInfoLoadNumber
            // 
            this.txtLoadInfoLoadNumber.BackColor = System.Drawing.Color.White;
            // The load number box shares EnterInputs_Enter but sends Leave to its own handler, and
            // it has no TextChanged hook. Nothing here reacts to each keystroke; the box's only
            // reaction point is when focus leaves it.
            this.txtLoadInfoLoadNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLoadInfoLoadNumber.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtLoadInfoLoadNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoadInfoLoadNumber.Location = new System.Drawing.Point(1, 40);
            this.txtLoadInfoLoadNumber.Name = "txtLoadInfoLoadNumber";
            this.txtLoadInfoLoadNumber.Size = new System.Drawing.Size(232, 26);
            this.txtLoadInfoLoadNumber.TabIndex = 14;
            this.txtLoadInfoLoadNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLoadInfoLoadNumber.Enter += new System.EventHandler(this.EnterInputs_Enter);
            this.txtLoadInfoLoadNumber.Leave += new System.EventHandler(this.txtLoadInfoLoadNumber_Leave);
            // 
            // lblLoadInfoBrokerName
            // 
            this.lblLoadInfoBrokerName.AutoSize = true;
            // The broker name heading sits at x 232, over the broker name box, in the same font as
            // the load number heading.
            this.lblLoadInfoBrokerName.Font = new System.Drawing.Font("Franklin Gothic Heavy", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoadInfoBrokerName.Location = new System.Drawing.Point(232, 10);
            this.lblLoadInfoBrokerName.Name = "lblLoadInfoBrokerName";
            this.lblLoadInfoBrokerName.Size = new System.Drawing.Size(136, 25);
            this.lblLoadInfoBrokerName.TabIndex = 17;
            this.lblLoadInfoBrokerName.Text = "Broker Name";
            // 
            // txtLoadInfoBrokerName
            // 
            this.txtLoadInfoBrokerName.BackColor = System.Drawing.Color.White;
            // At x 236 and 434 wide, the broker box ends at 670, inside the 672-wide panel. It
            // sets no TextAlign, so its text is left aligned, unlike the centered boxes in the row
            // below.
            this.txtLoadInfoBrokerName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLoadInfoBrokerName.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtLoadInfoBrokerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoadInfoBrokerName.Location = new System.Drawing.Point(236, 40);
            this.txtLoadInfoBrokerName.Name = "txtLoadInfoBrokerName";
            this.txtLoadInfoBrokerName.Size = new System.Drawing.Size(434, 26);
            this.txtLoadInfoBrokerName.TabIndex = 16;
            this.txtLoadInfoBrokerName.TextChanged += new System.EventHandler(this.txtLoadInfoBrokerName_TextChanged);
            this.txtLoadInfoBrokerName.Enter += new System.EventHandler(this.EnterInputs_Enter);
            this.txtLoadInfoBrokerName.Leave += new System.EventHandler(this.LeaveInputs_Leave);
            // 
            // lblLoadInfoDispatcher
            // 
            this.lblLoadInfoDispatcher.AutoSize = true;
            // The dispatcher caption sits at (15, 65), above the dispatcher box, and starts the
            // second caption row.
            this.lblLoadInfoDispatcher.Font = new System.Drawing.Font("Sitka Small", 12F, System.Drawing.FontStyle.Bold);
            this.lblLoadInfoDispatcher.Location = new System.Drawing.Point(15, 65);
            this.lblLoadInfoDispatcher.Name = "lblLoadInfoDispatcher";
            this.lblLoadInfoDispatcher.Size = new System.Drawing.Size(114, 23);
            this.lblLoadInfoDispatcher.TabIndex = 19;
            this.lblLoadInfoDispatcher.Text = "Dispatcher#";
            // 
            // txtLoadInfoTrailer
            // 
            this.txtLoadInfoTrailer.BackColor = System.Drawing.Color.White;
            // The trailer box is last in the bottom row. It starts at x 540 and ends at 540 + 129
            // = 669. The row's boxes are separated by five-pixel gaps: 1 to 133, 138 to 267, 272
            // to 401, 406 to 535 and 540 to 669.
            this.txtLoadInfoTrailer.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLoadInfoTrailer.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtLoadInfoTrailer.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoadInfoTrailer.Location = new System.Drawing.Point(540, 87);
            this.txtLoadInfoTrailer.Name = "txtLoadInfoTrailer";
            this.txtLoadInfoTrailer.Size = new System.Drawing.Size(129, 26);
            this.txtLoadInfoTrailer.TabIndex = 26;
            this.txtLoadInfoTrailer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Like the other driver, truck and dispatcher boxes, the trailer box has its own
            // TextChanged handler plus the shared Enter and Leave pair.
            this.txtLoadInfoTrailer.TextChanged += new System.EventHandler(this.txtLoadInfoTrailer_TextChanged);
            this.txtLoadInfoTrailer.Enter += new System.EventHandler(this.EnterInputs_Enter);
            this.txtLoadInfoTrailer.Leave += new System.EventHandler(this.LeaveInputs_Leave);
            // 
            // txtLoadInfoDispatcher
            // 
            this.txtLoadInfoDispatcher.BackColor = System.Drawing.Color.White;
            // The dispatcher box is the first in the bottom row. It starts at x 1 and is 132 wide,
            // three pixels wider than the other four boxes in the row.
            this.txtLoadInfoDispatcher.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLoadInfoDispatcher.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtLoadInfoDispatcher.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoadInfoDispatcher.Location = new System.Drawing.Point(1, 87);
            this.txtLoadInfoDispatcher.Name = "txtLoadInfoDispatcher";
            this.txtLoadInfoDispatcher.Size = new System.Drawing.Size(132, 26);
            this.txtLoadInfoDispatcher.TabIndex = 18;
            this.txtLoadInfoDispatcher.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLoadInfoDispatcher.TextChanged += new System.EventHandler(this.txtLoadInfoDispatcher_TextChanged);
            this.txtLoadInfoDispatcher.Enter += new System.EventHandler(this.EnterInputs_Enter);
            this.txtLoadInfoDispatcher.Leave += new System.EventHandler(this.LeaveInputs_Leave);
            // 
            // lblLoadInfoTrailer
            // 
            this.lblLoadInfoTrailer.AutoSize = true;
            // The trailer caption sits at (571, 65), above the trailer box, in the same font as
            // the other captions in this row.
            this.lblLoadInfoTrailer.Font = new System.Drawing.Font("Sitka Small", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoadInfoTrailer.Location = new System.Drawing.Point(571, 65);
            this.lblLoadInfoTrailer.Name = "lblLoadInfoTrailer";
            this.lblLoadInfoTrailer.Size = new System.Drawing.Size(80, 23);
            this.lblLoadInfoTrailer.TabIndex = 27;
            this.lblLoadInfoTrailer.Text = "Trailer#";
            // 
            // lblLoadInfoDriver1
            // 
            this.lblLoadInfoDriver1.AutoSize = true;
            // The driver 1 caption sits at x 171, roughly centered over its box at 138 to 267.
            this.lblLoadInfoDriver1.Font = new System.Drawing.Font("Sitka Small", 12F, System.Drawing.FontStyle.Bold);
            this.lblLoadInfoDriver1.Location = new System.Drawing.Point(171, 65);
            this.lblLoadInfoDriver1.Name = "lblLoadInfoDriver1";
            this.lblLoadInfoDriver1.Size = new System.Drawing.Size(84, 23);
            this.lblLoadInfoDriver1.TabIndex = 21;
            this.lblLoadInfoDriver1.Text = "Driver1#";
            // 
            // txtLoadInfoTruck
            // 
            this.txtLoadInfoTruck.BackColor = System.Drawing.Color.White;
            // The truck box spans x 406 to 535 in the bottom row and gets the same upper-case,
            // cursor and handler setup as its neighbours.
            this.txtLoadInfoTruck.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLoadInfoTruck.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtLoadInfoTruck.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoadInfoTruck.Location = new System.Drawing.Point(406, 87);
            this.txtLoadInfoTruck.Name = "txtLoadInfoTruck";
            this.txtLoadInfoTruck.Size = new System.Drawing.Size(129, 26);
            this.txtLoadInfoTruck.TabIndex = 24;
            this.txtLoadInfoTruck.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLoadInfoTruck.TextChanged += new System.EventHandler(this.txtLoadInfoTruck_TextChanged);
            this.txtLoadInfoTruck.Enter += new System.EventHandler(this.EnterInputs_Enter);
            this.txtLoadInfoTruck.Leave += new System.EventHandler(this.LeaveInputs_Leave);
            // 
            // txtLoadInfoDriver1
            // 
            this.txtLoadInfoDriver1.BackColor = System.Drawing.Color.White;
            // The driver 1 box sits at x 138, right of the dispatcher box. Its TabIndex 20 follows
            // the dispatcher box's 18, so Tab moves from dispatcher to driver 1.
            this.txtLoadInfoDriver1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLoadInfoDriver1.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtLoadInfoDriver1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoadInfoDriver1.Location = new System.Drawing.Point(138, 87);
            this.txtLoadInfoDriver1.Name = "txtLoadInfoDriver1";
            this.txtLoadInfoDriver1.Size = new System.Drawing.Size(129, 26);
            this.txtLoadInfoDriver1.TabIndex = 20;
            this.txtLoadInfoDriver1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLoadInfoDriver1.TextChanged += new System.EventHandler(this.txtLoadInfoDriver1_TextChanged);
            this.txtLoadInfoDriver1.Enter += new System.EventHandler(this.EnterInputs_Enter);
            this.txtLoadInfoDriver1.Leave += new System.EventHandler(this.LeaveInputs_Leave);
            // 
            // lblLoadInfoTruck
            // 
            this.lblLoadInfoTruck.AutoSize = true;
            // The truck caption sits at x 439, over the truck box.
            this.lblLoadInfoTruck.Font = new System.Drawing.Font("Sitka Small", 12F, System.Drawing.FontStyle.Bold);
            this.lblLoadInfoTruck.Location = new System.Drawing.Point(439, 65);
            this.lblLoadInfoTruck.Name = "lblLoadInfoTruck";
            this.lblLoadInfoTruck.Size = new System.Drawing.Size(70, 23);
            this.lblLoadInfoTruck.TabIndex = 25;
            this.lblLoadInfoTruck.Text = "Truck#";
            // 
            // lblLoadInfoDriver2
            // 
            this.lblLoadInfoDriver2.AutoSize = true;
            // The driver 2 caption sits at x 303, over the driver 2 box, completing the second
            // caption row.
            this.lblLoadInfoDriver2.Font = new System.Drawing.Font("Sitka Small", 12F, System.Drawing.FontStyle.Bold);
            this.lblLoadInfoDriver2.Location = new System.Drawing.Point(303, 65);
            this.lblLoadInfoDriver2.Name = "lblLoadInfoDriver2";
            this.lblLoadInfoDriver2.Size = new System.Drawing.Size(86, 23);
            this.lblLoadInfoDriver2.TabIndex = 23;
            this.lblLoadInfoDriver2.Text = "Driver2#";
            // 
            // dgvLoadDocuments
            // 
            this.dgvLoadDocuments.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // Style 13 provides this grid's column headers.
            this.dgvLoadDocuments.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvLoadDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            // Style 14 provides this grid's plain cells.
            this.dgvLoadDocuments.DefaultCellStyle = dataGridViewCellStyle14;
            this.dgvLoadDocuments.Location = new System.Drawing.Point(3, 374);
            this.dgvLoadDocuments.Name = "dgvLoadDocuments";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // Style 15 provides this grid's row headers.
            this.dgvLoadDocuments.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dgvLoadDocuments.Size = new System.Drawing.Size(201, 82);
            this.dgvLoadDocuments.TabIndex = 30;
            this.dgvLoadDocuments.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLoadDocuments_CellContentClick);
            // 
            // dgvLoadAmounts
            // 
            this.dgvLoadAmounts.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // The amounts grid sits at y 121, two pixels below the header panel, which ends at 4 +
            // 115 = 119. It spans the same 672-pixel width as the panel.
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // Style 16 provides this grid's column headers.
            this.dgvLoadAmounts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle16;
            this.dgvLoadAmounts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            // Style 17 provides this grid's plain cells.
            this.dgvLoadAmounts.DefaultCellStyle = dataGridViewCellStyle17;
            this.dgvLoadAmounts.Location = new System.Drawing.Point(3, 121);
            this.dgvLoadAmounts.Name = "dgvLoadAmounts";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // Style 18 provides this grid's row headers.
            this.dgvLoadAmounts.RowHeadersDefaultCellStyle = dataGridViewCellStyle18;
            this.dgvLoadAmounts.Size = new System.Drawing.Size(672, 75);
            this.dgvLoadAmounts.TabIndex = 0;
            // CellEndEdit is raised when a cell leaves edit mode, whether the edit was committed
            // or cancelled. Once a DataError handler is attached, the grid no longer shows its
            // default error dialog for a value it cannot convert or store; the handler decides
            // what happens.
            this.dgvLoadAmounts.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLoadAmounts_CellEndEdit);
            this.dgvLoadAmounts.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvLoadAmounts_DataError);
            // 
            // dgvLoadStops
            // 
            this.dgvLoadStops.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // The stops grid starts at y 200, just below the amounts grid, which ends at 121 + 75
            // = 196. At 169 pixels tall it ends at 369, right above the documents row at 374.
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // Style 19 provides this grid's column headers.
            this.dgvLoadStops.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle19;
            this.dgvLoadStops.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle20.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            // Style 20 provides this grid's plain cells.
            this.dgvLoadStops.DefaultCellStyle = dataGridViewCellStyle20;
            this.dgvLoadStops.Location = new System.Drawing.Point(2, 200);
            this.dgvLoadStops.Name = "dgvLoadStops";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle21.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle21.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle21.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // Style 21 provides this grid's row headers and is the last of the 21 styles created
            // at the top.
            this.dgvLoadStops.RowHeadersDefaultCellStyle = dataGridViewCellStyle21;
            this.dgvLoadStops.Size = new System.Drawing.Size(672, 169);
            this.dgvLoadStops.TabIndex = 1;
            // CellDoubleClick is also raised for header cells. A double-click on a column header
            // arrives with a row index of -1, so handlers that index into rows must allow for it.
            // The stops grid has the same CellEndEdit and DataError pairing as the amounts grid.
            this.dgvLoadStops.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLoadStops_CellDoubleClick);
            this.dgvLoadStops.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLoadStops_CellEndEdit);
            this.dgvLoadStops.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvLoadStops_DataError);
            // 
            // tabPageReports
            // 
            this.tabPageReports.Location = new System.Drawing.Point(4, 22);
            this.tabPageReports.Name = "tabPageReports";
            this.tabPageReports.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageReports.Size = new System.Drawing.Size(1127, 618);
            this.tabPageReports.TabIndex = 1;
            this.tabPageReports.Text = "Reports";
            this.tabPageReports.UseVisualStyleBackColor = true;
            // 
            // tabPageSettlements
            // 
            this.tabPageSettlements.Location = new System.Drawing.Point(4, 22);
            // The Settlements page follows Reports with TabIndex 2, uses the same size and theme
            // background, and also receives no children here.
            this.tabPageSettlements.Name = "tabPageSettlements";
            this.tabPageSettlements.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSettlements.Size = new System.Drawing.Size(1127, 618);
            this.tabPageSettlements.TabIndex = 2;
            this.tabPageSettlements.Text = "Settlements";
            this.tabPageSettlements.UseVisualStyleBackColor = true;
            // 
            // panelLogin
            // 
            this.panelLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // Anchoring to all four sides makes the login panel grow with its container in both
            // directions. For example, a container 100 pixels wider and 50 pixels taller turns the
            // 1184 by 477 panel into 1284 by 527. GradientActiveCaption is a system color, so the
            // panel follows the Windows color scheme.
            this.panelLogin.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            // The order of Add calls sets z-order. richTextBoxDefaultColumnOrder, added first, is
            // frontmost, and panelBaseLogin, added last, lies behind the others wherever they
            // overlap.
            this.panelLogin.Controls.Add(this.richTextBoxDefaultColumnOrder);
            this.panelLogin.Controls.Add(this.panelReAuthorizeMC);
            this.panelLogin.Controls.Add(this.panelSwitchFailure);
            this.panelLogin.Controls.Add(this.labelSwitchingMCs);
            this.panelLogin.Controls.Add(this.labelELNEBEXStartUpPage);
            this.panelLogin.Controls.Add(this.panelBaseLogin);
            this.panelLogin.Location = new System.Drawing.Point(6, 217);
            this.panelLogin.Name = "panelLogin";
            this.panelLogin.Size = new System.Drawing.Size(1184, 477);
            this.panelLogin.TabIndex = 409;
            // 
            // richTextBoxDefaultColumnOrder
            // 
            this.richTextBoxDefaultColumnOrder.Location = new System.Drawing.Point(11, 58);
            this.richTextBoxDefaultColumnOrder.Name = "richTextBoxDefaultColumnOrder";
            this.richTextBoxDefaultColumnOrder.Size = new System.Drawing.Size(144, 279);
            this.richTextBoxDefaultColumnOrder.TabIndex = 408;
            // The text is read from Form1's resources under the key
            // "richTextBoxDefaultColumnOrder.Text". Changing this default content means editing
            // that resource entry, not this line.
            this.richTextBoxDefaultColumnOrder.Text = resources.GetString("richTextBoxDefaultColumnOrder.Text");
            this.richTextBoxDefaultColumnOrder.Visible = false;

            // The message label and update button become children of panelReAuthorizeMC, which was
            // added to panelLogin above. That gives a three-level nesting: panelLogin holds
            // panelReAuthorizeMC, which holds these two controls.
            this.panelReAuthorizeMC.Controls.Add(this.labelReAuthorizeMessage);
            this.panelReAuthorizeMC.Controls.Add(this.btnClickForUpdateELNEBEX2);
        }
    }
}
