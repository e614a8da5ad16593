/*
 * Configures the trailer detail fields, two hidden pay-plan boxes, a carrier date-range box and
 * the Owners tab page by assigning fonts, positions, sizes, tab order and text to controls already
 * held in the form's fields. The Controls.Add calls build the nesting, and that nesting decides
 * which container each control moves, clips and hides with. Eight event subscriptions route the
 * trailer number box, the owner grids, the buttons and the new-owner checkbox to handler methods
 * of this form. Each referenced field must already hold a constructed control before this runs, or
 * the first property assignment throws NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmQuickSetup : Form
    {
        /// <summary>
        /// Sets up trailer and owner controls; calling twice would double-attach every event
        /// handler.
        /// </summary>
        private void InitializeOwnersTab()
        {
// Font(name, 10F) measures size in points, the same unit the longer constructor calls below spell
// out with GraphicsUnit.Point and a character set byte of 0. If the named family is not installed,
// GDI+ substitutes a default family rather than throwing, so the layout still loads but text
// widths may differ from the sizes recorded here.
this.textBox16.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.textBox16.Location = new System.Drawing.Point(130, 64);
this.textBox16.Name = "textBox16";
this.textBox16.Size = new System.Drawing.Size(195, 23);
this.textBox16.TabIndex = 433;
// Center alignment only affects where the typed text sits inside the single-line box; it does not
// change the box's bounds or the value read from Text.
this.textBox16.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.label148.AutoSize = true;
this.label148.BackColor = System.Drawing.Color.LightGray;
// Fixed3D gives this note a sunken border, which sets it apart from the FixedSingle captions used
// for field names elsewhere in this method.
this.label148.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
// A 9-point italic face is used for this instruction line, one point smaller than the 10-point
// captions around it, so it reads as a hint rather than a field label.
this.label148.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label148.Location = new System.Drawing.Point(5, 122);
this.label148.Name = "label148";
this.label148.Size = new System.Drawing.Size(296, 18);
this.label148.TabIndex = 445;
// Label.UseMnemonic is true by default, so a single ampersand would be taken as an access-key
// marker and vanish; the doubled && renders as one literal ampersand, giving "Truck & Trailer
// Numbers" on screen.
this.label148.Text = "Make sure to enter the correct Truck && Trailer Numbers";

this.label149.AutoSize = true;
this.label149.BackColor = System.Drawing.Color.LightGray;
this.label149.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label149.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.label149.Location = new System.Drawing.Point(6, 68);
this.label149.Name = "label149";
this.label149.Size = new System.Drawing.Size(102, 20);
this.label149.TabIndex = 434;
this.label149.Text = "Truck Number:";

// Twelve controls are nested here, six text or combo inputs and six captions. Because a child can
// only show when its parent is visible, the Visible = false set on this box below hides all twelve
// at once while their values stay readable and writable from code.
this.groupBox24.BackColor = System.Drawing.Color.Silver;
this.groupBox24.Controls.Add(this.textBox17);
this.groupBox24.Controls.Add(this.label150);
this.groupBox24.Controls.Add(this.textBox21);
this.groupBox24.Controls.Add(this.label151);
this.groupBox24.Controls.Add(this.textBox39);
this.groupBox24.Controls.Add(this.label152);
this.groupBox24.Controls.Add(this.textBox40);
this.groupBox24.Controls.Add(this.label153);
this.groupBox24.Controls.Add(this.textBox41);
this.groupBox24.Controls.Add(this.comboBox4);
this.groupBox24.Controls.Add(this.label154);
this.groupBox24.Controls.Add(this.label155);
// A Flat group box draws a plain single-line border instead of the themed etched frame.
this.groupBox24.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.groupBox24.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.groupBox24.Location = new System.Drawing.Point(1087, 27);
this.groupBox24.Name = "groupBox24";
this.groupBox24.Size = new System.Drawing.Size(341, 125);
this.groupBox24.TabIndex = 498;
// TabStop false keeps the box itself out of the Tab sequence, but its children still take focus in
// their own TabIndex order. Labels never take focus, so Tab walks comboBox4 (95), textBox41 (96),
// textBox40 (98), textBox39 (100), textBox21 (102), textBox17 (104): pay plan, pay percent, then
// the rate rows, left to right and top to bottom.
this.groupBox24.TabStop = false;
// groupBox11 further down repeats this caption and places its twelve children at the same
// coordinates with the same tab indexes. The two boxes are separate objects, so an edit to one
// does not carry over to the other.
this.groupBox24.Text = "Driver Pay Plan";
this.groupBox24.Visible = false;

// The right-hand column of inputs starts at x 278 and is 57 wide, ending at 335, which leaves 6
// pixels inside this 341-pixel-wide box.
this.textBox17.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.textBox17.Location = new System.Drawing.Point(278, 88);
this.textBox17.Name = "textBox17";
this.textBox17.Size = new System.Drawing.Size(57, 23);
this.textBox17.TabIndex = 104;
this.textBox17.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

// With AutoSize true the label measures its own text and resizes, so the Size recorded below is
// replaced at layout time. Changing Text or Font moves its right edge, which here sits next to an
// input box.
this.label150.AutoEllipsis = true;
this.label150.AutoSize = true;
this.label150.BackColor = System.Drawing.Color.LightGray;
this.label150.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label150.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
// At x 156 with a recorded width of 122, this caption ends at 278, exactly where textBox17 begins,
// so a longer caption would overlap the field.
this.label150.Location = new System.Drawing.Point(156, 90);
this.label150.Name = "label150";
this.label150.Size = new System.Drawing.Size(122, 20);
this.label150.TabIndex = 103;
this.label150.Text = "Free Empty Miles:";

this.textBox21.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
// Left-column inputs start at x 93; the caption to their left (label151 at x 6, width 86) ends at
// 92, one pixel short of the box.
this.textBox21.Location = new System.Drawing.Point(93, 88);
this.textBox21.Name = "textBox21";
this.textBox21.Size = new System.Drawing.Size(62, 23);
this.textBox21.TabIndex = 102;
this.textBox21.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.label151.AutoEllipsis = true;
this.label151.AutoSize = true;
this.label151.BackColor = System.Drawing.Color.LightGray;
this.label151.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label151.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label151.Location = new System.Drawing.Point(6, 90);
this.label151.Name = "label151";
this.label151.Size = new System.Drawing.Size(86, 20);
this.label151.TabIndex = 101;
this.label151.Text = "Empty Rate:";

this.textBox39.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.textBox39.Location = new System.Drawing.Point(278, 60);
this.textBox39.Name = "textBox39";
this.textBox39.Size = new System.Drawing.Size(57, 23);
this.textBox39.TabIndex = 100;
this.textBox39.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.label152.AutoEllipsis = true;
this.label152.AutoSize = true;
this.label152.BackColor = System.Drawing.Color.LightGray;
this.label152.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label152.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label152.Location = new System.Drawing.Point(186, 62);
this.label152.Name = "label152";
this.label152.Size = new System.Drawing.Size(93, 20);
this.label152.TabIndex = 99;
this.label152.Text = "Loaded Rate:";

this.textBox40.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.textBox40.Location = new System.Drawing.Point(93, 60);
this.textBox40.Name = "textBox40";
this.textBox40.Size = new System.Drawing.Size(62, 23);
this.textBox40.TabIndex = 98;
this.textBox40.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.label153.AutoEllipsis = true;
this.label153.AutoSize = true;
this.label153.BackColor = System.Drawing.Color.LightGray;
this.label153.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label153.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label153.Location = new System.Drawing.Point(6, 62);
this.label153.Name = "label153";
this.label153.Size = new System.Drawing.Size(84, 20);
this.label153.TabIndex = 97;
this.label153.Text = "Dispatch %:";

this.textBox41.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.textBox41.Location = new System.Drawing.Point(278, 33);
this.textBox41.Name = "textBox41";
this.textBox41.Size = new System.Drawing.Size(57, 23);
this.textBox41.TabIndex = 96;
this.textBox41.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

// DropDownStyle is left at its default of DropDown, so the user can type any text, not only the
// two listed items. Text and SelectedItem can therefore differ when the typed text matches neither
// item.
this.comboBox4.FormattingEnabled = true;
// AddRange keeps array order: index 0 is "Percent" and index 1 is "Mileage".
this.comboBox4.Items.AddRange(new object[] {
"Percent",
"Mileage"});
this.comboBox4.Location = new System.Drawing.Point(93, 33);
this.comboBox4.Name = "comboBox4";
this.comboBox4.Size = new System.Drawing.Size(83, 25);
this.comboBox4.TabIndex = 95;
// Setting Text supplies what the box shows when the form opens; the user can replace it by picking
// or typing.
this.comboBox4.Text = "Percent";

this.label154.AutoEllipsis = true;
this.label154.AutoSize = true;
this.label154.BackColor = System.Drawing.Color.LightGray;
this.label154.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label154.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label154.Location = new System.Drawing.Point(225, 35);
this.label154.Name = "label154";
this.label154.Size = new System.Drawing.Size(50, 20);
this.label154.TabIndex = 94;
this.label154.Text = "Pay %:";

this.label155.AutoEllipsis = true;
this.label155.AutoSize = true;
this.label155.BackColor = System.Drawing.Color.LightGray;
this.label155.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label155.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label155.Location = new System.Drawing.Point(6, 35);
this.label155.Name = "label155";
this.label155.Size = new System.Drawing.Size(68, 20);
this.label155.TabIndex = 92;
this.label155.Text = "Pay Plan:";

// ActiveCaption is a system color, so this box's background follows the Windows color scheme
// rather than a fixed RGB value.
this.groupBox25.BackColor = System.Drawing.SystemColors.ActiveCaption;
this.groupBox25.Controls.Add(this.mtxtTrailerLast);
this.groupBox25.Controls.Add(this.label156);
this.groupBox25.Controls.Add(this.mtxtTrailerStart);
this.groupBox25.Controls.Add(this.label158);
this.groupBox25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
// A group box's Font is inherited only by children that do not set their own. Each child below
// assigns a 10-point font, so this 11-point heavy face affects just the caption.
this.groupBox25.Font = new System.Drawing.Font("Franklin Gothic Heavy", 11F);
this.groupBox25.Location = new System.Drawing.Point(47, 14);
this.groupBox25.Name = "groupBox25";
this.groupBox25.Size = new System.Drawing.Size(411, 58);
this.groupBox25.TabIndex = 484;
this.groupBox25.TabStop = false;
this.groupBox25.Text = "With Carrier From Start Date To Last Date";

// Both date boxes sit in this group: Start Date at x 88 and Last Date at x 310, each 96 wide, with
// their captions immediately to the left.
this.mtxtTrailerLast.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.mtxtTrailerLast.Location = new System.Drawing.Point(310, 26);
// Each 0 in the mask requires a digit, so eight digits fill it. The slash is the mask's
// date-separator placeholder and is shown using the control's culture. While any digit slot is
// empty, MaskCompleted stays false.
this.mtxtTrailerLast.Mask = "00/00/0000";
this.mtxtTrailerLast.Name = "mtxtTrailerLast";
this.mtxtTrailerLast.Size = new System.Drawing.Size(96, 23);
this.mtxtTrailerLast.TabIndex = 17;
this.mtxtTrailerLast.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
// On validation the masked text is parsed as a DateTime, and TypeValidationCompleted reports
// IsValidInput. A day that does not exist in its month, or a month above 12, gives false. Focus
// still moves on unless a handler cancels the event.
this.mtxtTrailerLast.ValidatingType = typeof(System.DateTime);

this.label156.AutoEllipsis = true;
this.label156.AutoSize = true;
this.label156.BackColor = System.Drawing.Color.LightSteelBlue;
this.label156.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label156.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label156.Location = new System.Drawing.Point(230, 27);
this.label156.Name = "label156";
this.label156.Size = new System.Drawing.Size(74, 20);
this.label156.TabIndex = 94;
this.label156.Text = "Last Date:";

this.mtxtTrailerStart.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.mtxtTrailerStart.Location = new System.Drawing.Point(88, 26);
this.mtxtTrailerStart.Mask = "00/00/0000";
this.mtxtTrailerStart.Name = "mtxtTrailerStart";
this.mtxtTrailerStart.Size = new System.Drawing.Size(96, 23);
// TabIndex 16 then 17 means Tab goes from the start box to the last box within this group,
// matching their left-to-right order.
this.mtxtTrailerStart.TabIndex = 16;
this.mtxtTrailerStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
this.mtxtTrailerStart.ValidatingType = typeof(System.DateTime);

this.label158.AutoEllipsis = true;
this.label158.AutoSize = true;
this.label158.BackColor = System.Drawing.Color.LightSteelBlue;
this.label158.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label158.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label158.Location = new System.Drawing.Point(4, 27);
this.label158.Name = "label158";
this.label158.Size = new System.Drawing.Size(78, 20);
this.label158.TabIndex = 92;
this.label158.Text = "Start Date:";

// CharacterCasing.Upper converts letters as they are typed, so "ab12" entered by the user appears
// as "AB12" and the Leave handler reads the upper-case form.
this.txtTrailerNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
this.txtTrailerNumber.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
this.txtTrailerNumber.Location = new System.Drawing.Point(298, 82);
this.txtTrailerNumber.Name = "txtTrailerNumber";
this.txtTrailerNumber.Size = new System.Drawing.Size(156, 29);
// Across the trailer inputs TabIndex runs 472 number, 473 VIN, 474 year, 475 make, 476 model, 478
// plate, 479 state, 480 tire size and 481 tire count. Within one container, Tab therefore walks
// them top to bottom and left to right; the captions numbered 486 to 497 never take focus.
this.txtTrailerNumber.TabIndex = 472;
this.txtTrailerNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
// Leave is raised whenever focus moves off this box, by Tab or by mouse, and it comes before
// Validating and Validated. Because it is wired here, a second call to this method would add the
// handler again.
this.txtTrailerNumber.Leave += new System.EventHandler(this.txtTrailerNumber_Leave);

this.label159.AutoEllipsis = true;
this.label159.AutoSize = true;
this.label159.BackColor = System.Drawing.Color.LightGray;
this.label159.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
// The caption uses the same 14-point heavy face as the trailer number box, so the two read as one
// prominent row above the smaller detail fields.
this.label159.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
this.label159.Location = new System.Drawing.Point(135, 83);
this.label159.Name = "label159";
this.label159.Size = new System.Drawing.Size(147, 26);
this.label159.TabIndex = 497;
this.label159.Text = "Trailer Number:";

// Upper casing on the tire count only changes letters; digits are stored as typed, and nothing
// here restricts the box to numbers.
this.txtTrailerTireCount.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
this.txtTrailerTireCount.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
// Tire size and tire count share the y 314 row. The size box spans x 135 to 290, its caption
// label160 starts at 291, and the count box starts at 408.
this.txtTrailerTireCount.Location = new System.Drawing.Point(408, 314);
this.txtTrailerTireCount.Name = "txtTrailerTireCount";
this.txtTrailerTireCount.Size = new System.Drawing.Size(48, 23);
this.txtTrailerTireCount.TabIndex = 481;
this.txtTrailerTireCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.label160.AutoEllipsis = true;
this.label160.AutoSize = true;
this.label160.BackColor = System.Drawing.Color.LightGray;
this.label160.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label160.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label160.Location = new System.Drawing.Point(291, 316);
this.label160.Name = "label160";
this.label160.Size = new System.Drawing.Size(113, 20);
this.label160.TabIndex = 496;
this.label160.Text = "Number of Tires:";

this.txtTrailerTireSize.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
this.txtTrailerTireSize.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.txtTrailerTireSize.Location = new System.Drawing.Point(135, 314);
this.txtTrailerTireSize.Name = "txtTrailerTireSize";
this.txtTrailerTireSize.Size = new System.Drawing.Size(155, 23);
this.txtTrailerTireSize.TabIndex = 480;

// Visible false keeps this label off screen, but its Text stays readable and writable from code;
// it starts as "Cell 1:".
this.lblTrailerDB_ID.AutoEllipsis = true;
this.lblTrailerDB_ID.AutoSize = true;
this.lblTrailerDB_ID.BackColor = System.Drawing.Color.LightGray;
this.lblTrailerDB_ID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.lblTrailerDB_ID.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.lblTrailerDB_ID.Location = new System.Drawing.Point(848, 47);
this.lblTrailerDB_ID.Name = "lblTrailerDB_ID";
this.lblTrailerDB_ID.Size = new System.Drawing.Size(50, 20);
this.lblTrailerDB_ID.TabIndex = 495;
this.lblTrailerDB_ID.Text = "Cell 1:";
this.lblTrailerDB_ID.Visible = false;

this.label161.AutoEllipsis = true;
this.label161.AutoSize = true;
this.label161.BackColor = System.Drawing.Color.LightGray;
this.label161.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label161.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label161.Location = new System.Drawing.Point(51, 316);
this.label161.Name = "label161";
this.label161.Size = new System.Drawing.Size(66, 20);
this.label161.TabIndex = 494;
this.label161.Text = "Tire Size:";

// This label is display-only: it shows owner text as multiple lines and cannot be edited by the
// user.
this.lblTrailerOwner.AutoEllipsis = true;
this.lblTrailerOwner.AutoSize = true;
this.lblTrailerOwner.BackColor = System.Drawing.Color.LightGray;
this.lblTrailerOwner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.lblTrailerOwner.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.lblTrailerOwner.Location = new System.Drawing.Point(135, 406);
this.lblTrailerOwner.Name = "lblTrailerOwner";
this.lblTrailerOwner.Size = new System.Drawing.Size(134, 74);
this.lblTrailerOwner.TabIndex = 493;
// Each \r\n pair starts a new line, so the text shows as four lines. With AutoSize the label grows
// to fit the widest line and all four lines, and the recorded 134 by 74 size is only a starting
// value.
this.lblTrailerOwner.Text = "JANE SAMPLE\r\n1234 SOME STREET\r\nSAMPLETOWN, TX 00000\r\n555-010-0000";

// Unlike the plate number box beside it, no CharacterCasing is set here, so letters keep whatever
// case the user types.
this.txtTrailerState.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.txtTrailerState.Location = new System.Drawing.Point(408, 287);
this.txtTrailerState.Name = "txtTrailerState";
this.txtTrailerState.Size = new System.Drawing.Size(48, 23);
this.txtTrailerState.TabIndex = 479;
this.txtTrailerState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.label162.AutoEllipsis = true;
this.label162.AutoSize = true;
this.label162.BackColor = System.Drawing.Color.LightGray;
this.label162.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label162.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label162.Location = new System.Drawing.Point(295, 289);
this.label162.Name = "label162";
this.label162.Size = new System.Drawing.Size(115, 20);
this.label162.TabIndex = 492;
this.label162.Text = "Reg. Plate State:";

// The plate box spans x 135 to 290 on the y 287 row, and its caption label163 sits to the left at
// x 48.
this.txtTrailerPlate.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
this.txtTrailerPlate.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.txtTrailerPlate.Location = new System.Drawing.Point(135, 287);
this.txtTrailerPlate.Name = "txtTrailerPlate";
this.txtTrailerPlate.Size = new System.Drawing.Size(155, 23);
this.txtTrailerPlate.TabIndex = 478;
this.txtTrailerPlate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.label163.AutoEllipsis = true;
this.label163.AutoSize = true;
this.label163.BackColor = System.Drawing.Color.LightGray;
this.label163.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label163.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label163.Location = new System.Drawing.Point(48, 289);
this.label163.Name = "label163";
this.label163.Size = new System.Drawing.Size(86, 20);
this.label163.TabIndex = 491;
this.label163.Text = "Reg. Plate#:";

// Make and model boxes are 322 wide, starting at x 133, so they end at 455, in line with the right
// edge of the year box at 404 plus 50 wide, which ends at 454.
this.txtTrailerModel.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
this.txtTrailerModel.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.txtTrailerModel.Location = new System.Drawing.Point(133, 171);
this.txtTrailerModel.Name = "txtTrailerModel";
this.txtTrailerModel.Size = new System.Drawing.Size(322, 23);
this.txtTrailerModel.TabIndex = 476;

this.label164.AutoEllipsis = true;
this.label164.AutoSize = true;
this.label164.BackColor = System.Drawing.Color.LightGray;
this.label164.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label164.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label164.Location = new System.Drawing.Point(45, 173);
this.label164.Name = "label164";
this.label164.Size = new System.Drawing.Size(53, 20);
this.label164.TabIndex = 490;
this.label164.Text = "Model:";

this.txtTrailerMake.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
this.txtTrailerMake.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.txtTrailerMake.Location = new System.Drawing.Point(133, 146);
this.txtTrailerMake.Name = "txtTrailerMake";
this.txtTrailerMake.Size = new System.Drawing.Size(322, 23);
this.txtTrailerMake.TabIndex = 475;

this.label165.AutoEllipsis = true;
this.label165.AutoSize = true;
this.label165.BackColor = System.Drawing.Color.LightGray;
this.label165.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label165.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label165.Location = new System.Drawing.Point(46, 148);
this.label165.Name = "label165";
this.label165.Size = new System.Drawing.Size(49, 20);
this.label165.TabIndex = 489;
this.label165.Text = "Make:";

// Although named like an input, this is a Label, so it only shows text and cannot be typed into.
this.lblTrailerFullName.AutoEllipsis = true;
this.lblTrailerFullName.AutoSize = true;
this.lblTrailerFullName.BackColor = System.Drawing.Color.LightGray;
this.lblTrailerFullName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.lblTrailerFullName.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.lblTrailerFullName.Location = new System.Drawing.Point(135, 255);
this.lblTrailerFullName.Name = "lblTrailerFullName";
this.lblTrailerFullName.Size = new System.Drawing.Size(78, 20);
this.lblTrailerFullName.TabIndex = 488;
this.lblTrailerFullName.Text = "Full Name:";

this.txtTrailerYear.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
this.txtTrailerYear.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.txtTrailerYear.Location = new System.Drawing.Point(404, 120);
this.txtTrailerYear.Name = "txtTrailerYear";
this.txtTrailerYear.Size = new System.Drawing.Size(50, 23);
this.txtTrailerYear.TabIndex = 474;

this.label166.AutoEllipsis = true;
this.label166.AutoSize = true;
this.label166.BackColor = System.Drawing.Color.LightGray;
this.label166.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label166.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label166.Location = new System.Drawing.Point(361, 122);
this.label166.Name = "label166";
this.label166.Size = new System.Drawing.Size(41, 20);
this.label166.TabIndex = 487;
this.label166.Text = "Year:";

// The VIN box ends at x 331 (133 plus 198), leaving room for the year caption at 361 and the year
// box at 404 on the same y 120 row.
this.txtTrailerVIN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
this.txtTrailerVIN.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.txtTrailerVIN.Location = new System.Drawing.Point(133, 120);
this.txtTrailerVIN.Name = "txtTrailerVIN";
this.txtTrailerVIN.Size = new System.Drawing.Size(198, 23);
this.txtTrailerVIN.TabIndex = 473;

this.label167.AutoEllipsis = true;
this.label167.AutoSize = true;
this.label167.BackColor = System.Drawing.Color.LightGray;
this.label167.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label167.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label167.Location = new System.Drawing.Point(45, 122);
this.label167.Name = "label167";
this.label167.Size = new System.Drawing.Size(35, 20);
this.label167.TabIndex = 486;
this.label167.Text = "VIN:";

// This adds 56 controls to the Owners page. Controls.Add also sets each control's Parent, and a
// control has only one parent, so adding it elsewhere later would move it off this page. The first
// control added, btnOwnerRemoveTruck, is at the front of the z-order and each later one sits
// behind it, which only matters where bounds overlap.
this.tabPageOwners.Controls.Add(this.btnOwnerRemoveTruck);
this.tabPageOwners.Controls.Add(this.btnOwnerAddTruck);
this.tabPageOwners.Controls.Add(this.label290);
this.tabPageOwners.Controls.Add(this.label289);
this.tabPageOwners.Controls.Add(this.dgvOwnerOwnersTruckList);
this.tabPageOwners.Controls.Add(this.dgvOwnerAllTrucksList);
this.tabPageOwners.Controls.Add(this.dgvOwnerDocuments);
this.tabPageOwners.Controls.Add(this.panel_Owners);
this.tabPageOwners.Controls.Add(this.dgvOwnersHolder);
this.tabPageOwners.Controls.Add(this.btnOwnerSaveData);
this.tabPageOwners.Controls.Add(this.cbxOwnerNewOwner);
this.tabPageOwners.Controls.Add(this.lblOwnerNewNotice);
this.tabPageOwners.Controls.Add(this.lblOwnerDB_ID);
this.tabPageOwners.Controls.Add(this.lblOwnerActiveInActive);
this.tabPageOwners.Controls.Add(this.textBox26);
this.tabPageOwners.Controls.Add(this.label168);
this.tabPageOwners.Controls.Add(this.groupBox7);
this.tabPageOwners.Controls.Add(this.groupBox9);
this.tabPageOwners.Controls.Add(this.groupBox10);
this.tabPageOwners.Controls.Add(this.textBox33);
this.tabPageOwners.Controls.Add(this.label186);
this.tabPageOwners.Controls.Add(this.groupBox11);
this.tabPageOwners.Controls.Add(this.groupBox26);
this.tabPageOwners.Controls.Add(this.mtxtOwnerEIN);
this.tabPageOwners.Controls.Add(this.label195);
this.tabPageOwners.Controls.Add(this.mtxtOwnerSSN);
this.tabPageOwners.Controls.Add(this.label196);
this.tabPageOwners.Controls.Add(this.txtOwnerNumber);
this.tabPageOwners.Controls.Add(this.label197);
this.tabPageOwners.Controls.Add(this.mtxtOwnerDOB);
this.tabPageOwners.Controls.Add(this.lblOwnerAdultMinor);
this.tabPageOwners.Controls.Add(this.txtOwnerAge);
this.tabPageOwners.Controls.Add(this.label198);
this.tabPageOwners.Controls.Add(this.label199);
this.tabPageOwners.Controls.Add(this.txtOwnerCellPhone2);
this.tabPageOwners.Controls.Add(this.label200);
this.tabPageOwners.Controls.Add(this.txtOwnerEmail2);
this.tabPageOwners.Controls.Add(this.label201);
this.tabPageOwners.Controls.Add(this.txtOwnerEmail1);
this.tabPageOwners.Controls.Add(this.label202);
this.tabPageOwners.Controls.Add(this.txtOwnerCellPhone1);
this.tabPageOwners.Controls.Add(this.label203);
this.tabPageOwners.Controls.Add(this.lblOwnerFullAddress);
this.tabPageOwners.Controls.Add(this.txtOwnerZip);
this.tabPageOwners.Controls.Add(this.label204);
this.tabPageOwners.Controls.Add(this.txtOwnerState);
this.tabPageOwners.Controls.Add(this.label205);
this.tabPageOwners.Controls.Add(this.txtOwnerCity);
this.tabPageOwners.Controls.Add(this.label206);
this.tabPageOwners.Controls.Add(this.txtOwnerAddress);
this.tabPageOwners.Controls.Add(this.label207);
this.tabPageOwners.Controls.Add(this.lblOwnerFullName);
this.tabPageOwners.Controls.Add(this.txtOwnerLastName);
this.tabPageOwners.Controls.Add(this.label208);
this.tabPageOwners.Controls.Add(this.txtOwnerFirstName);
this.tabPageOwners.Controls.Add(this.label209);
// The owning TabControl sizes and positions its pages from its display area, so this location and
// size are recorded values that the tab control overrides.
this.tabPageOwners.Location = new System.Drawing.Point(4, 77);
this.tabPageOwners.Name = "tabPageOwners";
this.tabPageOwners.Padding = new System.Windows.Forms.Padding(3);
this.tabPageOwners.Size = new System.Drawing.Size(1338, 563);
// For a TabPage, TabIndex does not choose the order of the tab headers; that comes from the page's
// position in the TabControl's TabPages collection.
this.tabPageOwners.TabIndex = 5;
this.tabPageOwners.Text = "Owners";
// With visual styles active, UseVisualStyleBackColor true paints the themed page background in
// place of BackColor.
this.tabPageOwners.UseVisualStyleBackColor = true;

// Popup buttons draw flat until the mouse hovers, then show a raised edge. UseVisualStyleBackColor
// false is what lets the GradientActiveCaption BackColor show instead of the themed face.
this.btnOwnerRemoveTruck.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
this.btnOwnerRemoveTruck.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
this.btnOwnerRemoveTruck.Font = new System.Drawing.Font("Franklin Gothic Heavy", 10F);
// The two buttons sit in the gap between the truck grids. The all-trucks grid spans x 474 to 752,
// these buttons span 753 to 828, and the owner's trucks grid starts at 829. Add occupies y 347 to
// 396 and Remove starts at 399, leaving 3 pixels between them.
this.btnOwnerRemoveTruck.Location = new System.Drawing.Point(753, 399);
this.btnOwnerRemoveTruck.Name = "btnOwnerRemoveTruck";
this.btnOwnerRemoveTruck.Size = new System.Drawing.Size(75, 49);
this.btnOwnerRemoveTruck.TabIndex = 539;
// The \r\n splits the caption into two lines. Remove's arrow points left toward the all-trucks
// grid, and Add's arrow in the next button points right toward the owner's grid.
this.btnOwnerRemoveTruck.Text = "Remove\r\n<<--";
this.btnOwnerRemoveTruck.UseVisualStyleBackColor = false;
// Click is raised by a mouse click and also by Space or Enter while the button has focus, so
// keyboard users reach the same handler.
this.btnOwnerRemoveTruck.Click += new System.EventHandler(this.btnOwnerRemoveTruck_Click);

this.btnOwnerAddTruck.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
this.btnOwnerAddTruck.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
this.btnOwnerAddTruck.Font = new System.Drawing.Font("Franklin Gothic Heavy", 10F);
this.btnOwnerAddTruck.Location = new System.Drawing.Point(753, 347);
this.btnOwnerAddTruck.Name = "btnOwnerAddTruck";
this.btnOwnerAddTruck.Size = new System.Drawing.Size(75, 49);
this.btnOwnerAddTruck.TabIndex = 538;
this.btnOwnerAddTruck.Text = "Add\r\n-->>";
this.btnOwnerAddTruck.UseVisualStyleBackColor = false;
this.btnOwnerAddTruck.Click += new System.EventHandler(this.btnOwnerAddTruck_Click);

this.label290.AutoEllipsis = true;
this.label290.AutoSize = true;
this.label290.BackColor = System.Drawing.Color.LightGray;
this.label290.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label290.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label290.Location = new System.Drawing.Point(829, 290);
this.label290.Name = "label290";
this.label290.Size = new System.Drawing.Size(190, 20);
this.label290.TabIndex = 537;
this.label290.Text = "Trucks Owned By This Owner";

this.label289.AutoEllipsis = true;
this.label289.AutoSize = true;
this.label289.BackColor = System.Drawing.Color.LightGray;
this.label289.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label289.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label289.Location = new System.Drawing.Point(474, 290);
this.label289.Name = "label289";
this.label289.Size = new System.Drawing.Size(157, 20);
this.label289.TabIndex = 536;
this.label289.Text = "List Of All Trucks Setup";

// AutoSize header height mode sizes the header row to fit its text and stops the user from
// dragging the header height. No columns or DataSource are set here, so the grid starts empty.
this.dgvOwnerOwnersTruckList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
this.dgvOwnerOwnersTruckList.Location = new System.Drawing.Point(829, 314);
this.dgvOwnerOwnersTruckList.Name = "dgvOwnerOwnersTruckList";
this.dgvOwnerOwnersTruckList.Size = new System.Drawing.Size(240, 150);
this.dgvOwnerOwnersTruckList.TabIndex = 535;

// This grid spans x 474 to 752 and y 314 to 464, the same vertical band as the owner's trucks grid
// at 829. Its caption label289 sits at y 290, 24 pixels above it.
this.dgvOwnerAllTrucksList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
this.dgvOwnerAllTrucksList.Location = new System.Drawing.Point(474, 314);
this.dgvOwnerAllTrucksList.Name = "dgvOwnerAllTrucksList";
this.dgvOwnerAllTrucksList.Size = new System.Drawing.Size(278, 150);
this.dgvOwnerAllTrucksList.TabIndex = 534;

this.dgvOwnerDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
// At x 803 with width 240, the documents grid ends at 1043 and sits to the right of panel_Owners,
// which ends at 787.
this.dgvOwnerDocuments.Location = new System.Drawing.Point(803, 133);
this.dgvOwnerDocuments.Name = "dgvOwnerDocuments";
this.dgvOwnerDocuments.Size = new System.Drawing.Size(240, 150);
this.dgvOwnerDocuments.TabIndex = 533;
// DataSourceChanged is raised when DataSource is assigned a different object, not when rows inside
// the current source are added, removed or edited.
this.dgvOwnerDocuments.DataSourceChanged += new System.EventHandler(this.dgvOwnerDocuments_DataSourceChanged);
// CellContentClick fires only when the click lands on a cell's content, such as its text, button,
// link or check glyph. It can report a RowIndex of -1 when column header content is clicked, so
// the handler receives header clicks as well as row clicks.
this.dgvOwnerDocuments.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOwnerDocuments_CellContentClick);

// The panel groups the owner list grid with its caption, so moving, hiding or resizing the panel
// carries both children with it.
this.panel_Owners.Controls.Add(this.dgvOwnerList);
this.panel_Owners.Controls.Add(this.label_Owners);
this.panel_Owners.Location = new System.Drawing.Point(474, 75);
this.panel_Owners.Name = "panel_Owners";
this.panel_Owners.Size = new System.Drawing.Size(313, 211);
this.panel_Owners.TabIndex = 532;

// Anchoring all four sides keeps the grid's margins fixed when the panel resizes. With the panel
// at 313 by 211 and the grid at (3, 24) sized 308 by 184, the right margin is 2 pixels and the
// bottom margin 3, and the grid stretches by whatever the panel gains.
this.dgvOwnerList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
this.dgvOwnerList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
this.dgvOwnerList.Location = new System.Drawing.Point(3, 24);
this.dgvOwnerList.Name = "dgvOwnerList";
this.dgvOwnerList.Size = new System.Drawing.Size(308, 184);
this.dgvOwnerList.TabIndex = 521;
// Clicks on cell content in the owner list go to dgvOwnerList_CellContentClick; clicks on empty
// cell padding do not raise this event.
this.dgvOwnerList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOwnerList_CellContentClick);

this.label_Owners.AutoSize = true;
// An x of -1 puts the caption's first pixel column outside the panel, where the panel clips it.
this.label_Owners.Location = new System.Drawing.Point(-1, 2);
this.label_Owners.Name = "label_Owners";
this.label_Owners.Size = new System.Drawing.Size(97, 17);
this.label_Owners.TabIndex = 523;
this.label_Owners.Text = "Driver List here";

this.dgvOwnersHolder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
this.dgvOwnersHolder.Location = new System.Drawing.Point(526, 538);
this.dgvOwnersHolder.Name = "dgvOwnersHolder";
this.dgvOwnersHolder.Size = new System.Drawing.Size(281, 150);
this.dgvOwnersHolder.TabIndex = 521;
// Hidden at start. Its rows, columns and DataSource can still be set and read from code while it
// is not drawn.
this.dgvOwnersHolder.Visible = false;

// Anchoring Bottom and Right keeps the button a fixed distance from the page's bottom and right
// edges, so it moves rather than stretches when the page grows or shrinks.
this.btnOwnerSaveData.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
this.btnOwnerSaveData.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
this.btnOwnerSaveData.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
this.btnOwnerSaveData.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.btnOwnerSaveData.Location = new System.Drawing.Point(1221, 635);
this.btnOwnerSaveData.Name = "btnOwnerSaveData";
this.btnOwnerSaveData.Size = new System.Drawing.Size(195, 36);
this.btnOwnerSaveData.TabIndex = 520;
this.btnOwnerSaveData.Text = "Save Owner Data";
this.btnOwnerSaveData.UseVisualStyleBackColor = false;
// Clicking Save Owner Data runs btnOwnerSaveData_Click; this is the only Click wired on the page
// besides the two truck move buttons.
this.btnOwnerSaveData.Click += new System.EventHandler(this.btnOwnerSaveData_Click);

this.cbxOwnerNewOwner.AutoSize = true;
this.cbxOwnerNewOwner.BackColor = System.Drawing.Color.Orange;
// The font combines bold and italic with a bitwise OR of the FontStyle flags; omitting either flag
// drops that style.
this.cbxOwnerNewOwner.Font = new System.Drawing.Font("Calibri", 14F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
this.cbxOwnerNewOwner.Location = new System.Drawing.Point(744, 14);
this.cbxOwnerNewOwner.Name = "cbxOwnerNewOwner";
this.cbxOwnerNewOwner.Size = new System.Drawing.Size(241, 27);
this.cbxOwnerNewOwner.TabIndex = 519;
this.cbxOwnerNewOwner.Text = "Click For New Owner Setup";
// UseVisualStyleBackColor false lets the orange BackColor show behind the check box text instead
// of the themed background.
this.cbxOwnerNewOwner.UseVisualStyleBackColor = false;
// CheckedChanged fires on every change in either direction, including when code sets Checked, so
// the handler runs both when the box is ticked and when it is cleared. Assigning the value it
// already has raises nothing.
this.cbxOwnerNewOwner.CheckedChanged += new System.EventHandler(this.cbxOwnerNewOwner_CheckedChanged);

this.lblOwnerNewNotice.AutoSize = true;
this.lblOwnerNewNotice.BackColor = System.Drawing.Color.Yellow;
// A 30-point face makes this the largest text on the page. It starts hidden, so nothing shows here
// until code sets Visible to true.
this.lblOwnerNewNotice.Font = new System.Drawing.Font("Franklin Gothic Demi", 30F);
this.lblOwnerNewNotice.Location = new System.Drawing.Point(471, 14);
this.lblOwnerNewNotice.Name = "lblOwnerNewNotice";
this.lblOwnerNewNotice.Size = new System.Drawing.Size(218, 47);
this.lblOwnerNewNotice.TabIndex = 518;
this.lblOwnerNewNotice.Text = "New Owner";
// MiddleCenter only has a visible effect if the label is larger than its text; while AutoSize is
// true the bounds hug the text.
this.lblOwnerNewNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
this.lblOwnerNewNotice.Visible = false;

this.lblOwnerDB_ID.AutoEllipsis = true;
this.lblOwnerDB_ID.AutoSize = true;
this.lblOwnerDB_ID.BackColor = System.Drawing.Color.LightGray;
this.lblOwnerDB_ID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.lblOwnerDB_ID.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.lblOwnerDB_ID.Location = new System.Drawing.Point(893, 62);
this.lblOwnerDB_ID.Name = "lblOwnerDB_ID";
this.lblOwnerDB_ID.Size = new System.Drawing.Size(48, 20);
this.lblOwnerDB_ID.TabIndex = 517;
this.lblOwnerDB_ID.Text = "DB_ID";
// Hidden like lblTrailerDB_ID, this label keeps its Text available to code while it stays off
// screen; it starts as "DB_ID".
this.lblOwnerDB_ID.Visible = false;

this.lblOwnerActiveInActive.AutoEllipsis = true;
this.lblOwnerActiveInActive.AutoSize = true;
this.lblOwnerActiveInActive.BackColor = System.Drawing.Color.LightGray;
this.lblOwnerActiveInActive.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.lblOwnerActiveInActive.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
this.lblOwnerActiveInActive.Location = new System.Drawing.Point(47, 82);
this.lblOwnerActiveInActive.Name = "lblOwnerActiveInActive";
this.lblOwnerActiveInActive.Size = new System.Drawing.Size(67, 26);
this.lblOwnerActiveInActive.TabIndex = 516;
// The label starts with the text "Active" and uses the same 14-point heavy face as the trailer
// number, placing it on the page's prominent top row at y 82.
this.lblOwnerActiveInActive.Text = "Active";

this.textBox26.BackColor = System.Drawing.Color.White;
// PanEast only changes the mouse pointer shown while hovering over the box; it has no effect on
// input.
this.textBox26.Cursor = System.Windows.Forms.Cursors.PanEast;
this.textBox26.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.textBox26.Location = new System.Drawing.Point(526, 512);
this.textBox26.Name = "textBox26";
this.textBox26.Size = new System.Drawing.Size(267, 23);
this.textBox26.TabIndex = 514;
this.textBox26.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
// This box and label168 above it both start hidden, so neither the ELD caption nor its input shows
// until code makes them visible.
this.textBox26.Visible = false;

this.label168.AutoSize = true;
this.label168.BackColor = System.Drawing.Color.LightGray;
this.label168.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label168.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.label168.Location = new System.Drawing.Point(527, 484);
this.label168.Name = "label168";
this.label168.Size = new System.Drawing.Size(201, 20);
this.label168.TabIndex = 515;
this.label168.Text = "ELD UserName/Email Address";
this.label168.Visible = false;

// Inside this box, Tab skips the labels and goes textBox29 (402), ACH routing, then textBox28
// (404), wire routing, then textBox27 (406), account number, matching the top-to-bottom layout.
this.groupBox7.BackColor = System.Drawing.Color.Silver;
this.groupBox7.Controls.Add(this.textBox27);
this.groupBox7.Controls.Add(this.label169);
this.groupBox7.Controls.Add(this.textBox28);
this.groupBox7.Controls.Add(this.label170);
this.groupBox7.Controls.Add(this.textBox29);
this.groupBox7.Controls.Add(this.label171);
// FlatStyle Popup on a group box draws a plain flat frame around the bank fields instead of the
// themed one.
this.groupBox7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
// The 12-point caption font does not reach the inputs, since each child below sets its own
// 10-point font.
this.groupBox7.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.groupBox7.Location = new System.Drawing.Point(45, 561);
this.groupBox7.Name = "groupBox7";
this.groupBox7.Size = new System.Drawing.Size(413, 122);
this.groupBox7.TabIndex = 513;
this.groupBox7.TabStop = false;
this.groupBox7.Text = "Settlement Bank Account Details";

this.textBox27.BackColor = System.Drawing.Color.White;
// Upper casing converts any letters typed into the account number; digits are stored unchanged.
this.textBox27.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
this.textBox27.Cursor = System.Windows.Forms.Cursors.PanEast;
this.textBox27.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.textBox27.Location = new System.Drawing.Point(92, 85);
this.textBox27.Name = "textBox27";
this.textBox27.Size = new System.Drawing.Size(175, 23);
this.textBox27.TabIndex = 406;
this.textBox27.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.label169.AutoSize = true;
this.label169.BackColor = System.Drawing.Color.LightGray;
this.label169.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label169.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.label169.Location = new System.Drawing.Point(10, 87);
this.label169.Name = "label169";
this.label169.Size = new System.Drawing.Size(74, 20);
this.label169.TabIndex = 407;
this.label169.Text = "Account#:";

this.textBox28.BackColor = System.Drawing.Color.White;
this.textBox28.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
this.textBox28.Cursor = System.Windows.Forms.Cursors.PanEast;
this.textBox28.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.textBox28.Location = new System.Drawing.Point(145, 59);
this.textBox28.Name = "textBox28";
this.textBox28.Size = new System.Drawing.Size(122, 23);
this.textBox28.TabIndex = 404;
this.textBox28.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.label170.AutoSize = true;
this.label170.BackColor = System.Drawing.Color.LightGray;
this.label170.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label170.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.label170.Location = new System.Drawing.Point(10, 61);
this.label170.Name = "label170";
this.label170.Size = new System.Drawing.Size(104, 20);
this.label170.TabIndex = 405;
this.label170.Text = "Wire Routing#:";

this.textBox29.BackColor = System.Drawing.Color.White;
this.textBox29.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
this.textBox29.Cursor = System.Windows.Forms.Cursors.PanEast;
this.textBox29.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.textBox29.Location = new System.Drawing.Point(145, 33);
this.textBox29.Name = "textBox29";
this.textBox29.Size = new System.Drawing.Size(122, 23);
this.textBox29.TabIndex = 402;
this.textBox29.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.label171.AutoSize = true;
this.label171.BackColor = System.Drawing.Color.LightGray;
this.label171.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label171.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.label171.Location = new System.Drawing.Point(10, 35);
this.label171.Name = "label171";
this.label171.Size = new System.Drawing.Size(103, 20);
this.label171.TabIndex = 403;
this.label171.Text = "ACH Routing#:";

// Seven controls are nested in this box, including two web browser controls, and the box starts
// hidden, so none of them are shown until code sets Visible on the box.
this.groupBox9.BackColor = System.Drawing.Color.Silver;
this.groupBox9.Controls.Add(this.button10);
this.groupBox9.Controls.Add(this.webBrowser3);
this.groupBox9.Controls.Add(this.webBrowser4);
this.groupBox9.Controls.Add(this.textBox30);
this.groupBox9.Controls.Add(this.label177);
this.groupBox9.Controls.Add(this.label178);
this.groupBox9.Controls.Add(this.label179);
this.groupBox9.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.groupBox9.Location = new System.Drawing.Point(1075, 308);
this.groupBox9.Name = "groupBox9";
this.groupBox9.Size = new System.Drawing.Size(341, 158);
this.groupBox9.TabIndex = 512;
this.groupBox9.TabStop = false;
this.groupBox9.Text = "Driver App Setup";
this.groupBox9.Visible = false;

this.button10.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
this.button10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
this.button10.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.button10.Location = new System.Drawing.Point(130, 31);
this.button10.Name = "button10";
this.button10.Size = new System.Drawing.Size(195, 36);
// No Click handler is attached to this button in this method.
this.button10.TabIndex = 446;
this.button10.Text = "Click Here For App Setup";
this.button10.UseVisualStyleBackColor = false;

// The bounds of webBrowser3, x 163 to 327 and y 54 to 98, overlap button10 at x 130 to 325 and y
// 31 to 67. button10 was added to the box first, so it sits in front, and both browsers start
// hidden.
this.webBrowser3.Location = new System.Drawing.Point(163, 54);
// MinimumSize 20 by 20 stops layout or code from shrinking the browser below that size.
this.webBrowser3.MinimumSize = new System.Drawing.Size(20, 20);
this.webBrowser3.Name = "webBrowser3";
this.webBrowser3.Size = new System.Drawing.Size(164, 44);
this.webBrowser3.TabIndex = 448;
this.webBrowser3.Visible = false;

this.webBrowser4.Location = new System.Drawing.Point(2, 39);
this.webBrowser4.MinimumSize = new System.Drawing.Size(20, 20);
this.webBrowser4.Name = "webBrowser4";
this.webBrowser4.Size = new System.Drawing.Size(164, 44);
this.webBrowser4.TabIndex = 447;
this.webBrowser4.Visible = false;

this.textBox30.BackColor = System.Drawing.Color.White;
this.textBox30.Cursor = System.Windows.Forms.Cursors.PanEast;
this.textBox30.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.textBox30.Location = new System.Drawing.Point(129, 103);
this.textBox30.Name = "textBox30";
this.textBox30.Size = new System.Drawing.Size(195, 23);
this.textBox30.TabIndex = 433;
this.textBox30.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.label177.AutoSize = true;
this.label177.BackColor = System.Drawing.Color.LightGray;
this.label177.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
this.label177.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
// The italic note at y 134 sits under the password row, which starts at y 103 and is 23 high,
// leaving 8 pixels between them.
this.label177.Location = new System.Drawing.Point(5, 134);
this.label177.Name = "label177";
this.label177.Size = new System.Drawing.Size(311, 18);
this.label177.TabIndex = 445;
this.label177.Text = "Double Click password to send a login info email message";

this.label178.AutoSize = true;
this.label178.BackColor = System.Drawing.Color.LightGray;
this.label178.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label178.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label178.Location = new System.Drawing.Point(5, 104);
this.label178.Name = "label178";
this.label178.Size = new System.Drawing.Size(119, 23);
this.label178.TabIndex = 434;
this.label178.Text = "App Password:";

this.label179.AutoSize = true;
this.label179.BackColor = System.Drawing.Color.LightGray;
this.label179.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label179.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label179.Location = new System.Drawing.Point(5, 82);
this.label179.Name = "label179";
this.label179.Size = new System.Drawing.Size(65, 20);
this.label179.TabIndex = 435;
this.label179.Text = "label179";

// In this box TabIndex puts textBox32 (433) first, then button11 (446), then textBox31 (447). So
// Tab starts on the truck number field at y 64, returns up to the button at y 22, then goes down
// to the trailer field at y 90.
this.groupBox10.BackColor = System.Drawing.Color.Silver;
this.groupBox10.Controls.Add(this.textBox31);
this.groupBox10.Controls.Add(this.label183);
this.groupBox10.Controls.Add(this.button11);
this.groupBox10.Controls.Add(this.textBox32);
this.groupBox10.Controls.Add(this.label184);
this.groupBox10.Controls.Add(this.label185);
this.groupBox10.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.groupBox10.Location = new System.Drawing.Point(1075, 150);
this.groupBox10.Name = "groupBox10";
this.groupBox10.Size = new System.Drawing.Size(341, 149);
this.groupBox10.TabIndex = 511;
this.groupBox10.TabStop = false;
this.groupBox10.Text = "Driver Contract/Lease";
// Hidden from the start, like groupBox9 and groupBox11 in the same right-hand column at x 1075.
this.groupBox10.Visible = false;

this.textBox31.BackColor = System.Drawing.Color.White;
this.textBox31.Cursor = System.Windows.Forms.Cursors.PanEast;
this.textBox31.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.textBox31.Location = new System.Drawing.Point(130, 90);
this.textBox31.Name = "textBox31";
this.textBox31.Size = new System.Drawing.Size(195, 23);
this.textBox31.TabIndex = 447;
this.textBox31.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.label183.AutoSize = true;
this.label183.BackColor = System.Drawing.Color.LightGray;
this.label183.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label183.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.label183.Location = new System.Drawing.Point(6, 94);
this.label183.Name = "label183";
this.label183.Size = new System.Drawing.Size(107, 20);
this.label183.TabIndex = 448;
this.label183.Text = "Trailer Number:";

this.button11.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
this.button11.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
this.button11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.button11.Location = new System.Drawing.Point(130, 22);
this.button11.Name = "button11";
this.button11.Size = new System.Drawing.Size(195, 36);
this.button11.TabIndex = 446;
// No Click handler is attached to this button in this method.
this.button11.Text = "Click To Send Contract";
this.button11.UseVisualStyleBackColor = false;

this.textBox32.BackColor = System.Drawing.Color.White;
this.textBox32.Cursor = System.Windows.Forms.Cursors.PanEast;
this.textBox32.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.textBox32.Location = new System.Drawing.Point(130, 64);
this.textBox32.Name = "textBox32";
this.textBox32.Size = new System.Drawing.Size(195, 23);
this.textBox32.TabIndex = 433;
this.textBox32.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.label184.AutoSize = true;
this.label184.BackColor = System.Drawing.Color.LightGray;
this.label184.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
this.label184.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label184.Location = new System.Drawing.Point(5, 122);
this.label184.Name = "label184";
this.label184.Size = new System.Drawing.Size(296, 18);
this.label184.TabIndex = 445;
// Same doubled-ampersand text, font, border and position as label148, so it also renders with a
// single ampersand.
this.label184.Text = "Make sure to enter the correct Truck && Trailer Numbers";

this.label185.AutoSize = true;
this.label185.BackColor = System.Drawing.Color.LightGray;
this.label185.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label185.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.label185.Location = new System.Drawing.Point(6, 68);
this.label185.Name = "label185";
this.label185.Size = new System.Drawing.Size(102, 20);
this.label185.TabIndex = 434;
this.label185.Text = "Truck Number:";

// The DBA name box is 323 wide from x 131, ending at 454 in line with the trailer fields' right
// edge, and converts letters to upper case as typed.
this.textBox33.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
this.textBox33.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.textBox33.Location = new System.Drawing.Point(131, 517);
this.textBox33.Name = "textBox33";
this.textBox33.Size = new System.Drawing.Size(323, 23);
this.textBox33.TabIndex = 509;

this.label186.AutoEllipsis = true;
this.label186.AutoSize = true;
this.label186.BackColor = System.Drawing.Color.LightGray;
this.label186.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label186.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label186.Location = new System.Drawing.Point(35, 520);
this.label186.Name = "label186";
this.label186.Size = new System.Drawing.Size(81, 20);
this.label186.TabIndex = 510;
this.label186.Text = "DBA Name:";

// Twelve children are nested here, among them txtOwnerPercent and cmbOwnerPayPlan. The box starts
// hidden, so those fields still hold and return values from code while unseen.
this.groupBox11.BackColor = System.Drawing.Color.Silver;
this.groupBox11.Controls.Add(this.textBox34);
this.groupBox11.Controls.Add(this.label187);
this.groupBox11.Controls.Add(this.textBox35);
this.groupBox11.Controls.Add(this.label188);
this.groupBox11.Controls.Add(this.textBox36);
this.groupBox11.Controls.Add(this.label189);
this.groupBox11.Controls.Add(this.textBox37);
this.groupBox11.Controls.Add(this.label190);
this.groupBox11.Controls.Add(this.txtOwnerPercent);
this.groupBox11.Controls.Add(this.cmbOwnerPayPlan);
this.groupBox11.Controls.Add(this.label191);
this.groupBox11.Controls.Add(this.label192);
this.groupBox11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.groupBox11.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
// This box sits at x 1075, y 14, while groupBox24, which has the same caption and layout, is
// placed at x 1087, y 27, with the same 341 by 125 size.
this.groupBox11.Location = new System.Drawing.Point(1075, 14);
this.groupBox11.Name = "groupBox11";
this.groupBox11.Size = new System.Drawing.Size(341, 125);
this.groupBox11.TabIndex = 508;
this.groupBox11.TabStop = false;
this.groupBox11.Text = "Driver Pay Plan";
this.groupBox11.Visible = false;

this.textBox34.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.textBox34.Location = new System.Drawing.Point(278, 88);
this.textBox34.Name = "textBox34";
this.textBox34.Size = new System.Drawing.Size(57, 23);
this.textBox34.TabIndex = 104;
this.textBox34.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.label187.AutoEllipsis = true;
this.label187.AutoSize = true;
this.label187.BackColor = System.Drawing.Color.LightGray;
this.label187.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label187.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label187.Location = new System.Drawing.Point(156, 90);
this.label187.Name = "label187";
this.label187.Size = new System.Drawing.Size(122, 20);
this.label187.TabIndex = 103;
this.label187.Text = "Free Empty Miles:";

this.textBox35.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.textBox35.Location = new System.Drawing.Point(93, 88);
this.textBox35.Name = "textBox35";
this.textBox35.Size = new System.Drawing.Size(62, 23);
this.textBox35.TabIndex = 102;
this.textBox35.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.label188.AutoEllipsis = true;
this.label188.AutoSize = true;
this.label188.BackColor = System.Drawing.Color.LightGray;
this.label188.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label188.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label188.Location = new System.Drawing.Point(6, 90);
this.label188.Name = "label188";
this.label188.Size = new System.Drawing.Size(86, 20);
this.label188.TabIndex = 101;
this.label188.Text = "Empty Rate:";

this.textBox36.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.textBox36.Location = new System.Drawing.Point(278, 60);
this.textBox36.Name = "textBox36";
this.textBox36.Size = new System.Drawing.Size(57, 23);
this.textBox36.TabIndex = 100;
this.textBox36.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.label189.AutoEllipsis = true;
this.label189.AutoSize = true;
this.label189.BackColor = System.Drawing.Color.LightGray;
this.label189.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label189.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label189.Location = new System.Drawing.Point(186, 62);
this.label189.Name = "label189";
this.label189.Size = new System.Drawing.Size(93, 20);
this.label189.TabIndex = 99;
this.label189.Text = "Loaded Rate:";

this.textBox37.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.textBox37.Location = new System.Drawing.Point(93, 60);
this.textBox37.Name = "textBox37";
this.textBox37.Size = new System.Drawing.Size(62, 23);
this.textBox37.TabIndex = 98;
this.textBox37.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.label190.AutoEllipsis = true;
this.label190.AutoSize = true;
this.label190.BackColor = System.Drawing.Color.LightGray;
this.label190.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label190.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label190.Location = new System.Drawing.Point(6, 62);
this.label190.Name = "label190";
this.label190.Size = new System.Drawing.Size(84, 20);
this.label190.TabIndex = 97;
this.label190.Text = "Dispatch %:";

// txtOwnerPercent has the same bounds and TabIndex as textBox41 in groupBox24, so it is the second
// stop in this box's Tab order after the pay plan combo.
this.txtOwnerPercent.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.txtOwnerPercent.Location = new System.Drawing.Point(278, 33);
this.txtOwnerPercent.Name = "txtOwnerPercent";
this.txtOwnerPercent.Size = new System.Drawing.Size(57, 23);
this.txtOwnerPercent.TabIndex = 96;
this.txtOwnerPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

this.cmbOwnerPayPlan.FormattingEnabled = true;
// Items keep array order, "Percent" at index 0 and "Mileage" at index 1. With the default DropDown
// style the user can also type text outside this list.
this.cmbOwnerPayPlan.Items.AddRange(new object[] {
"Percent",
"Mileage"});
this.cmbOwnerPayPlan.Location = new System.Drawing.Point(93, 33);
this.cmbOwnerPayPlan.Name = "cmbOwnerPayPlan";
this.cmbOwnerPayPlan.Size = new System.Drawing.Size(83, 25);
this.cmbOwnerPayPlan.TabIndex = 95;
// The initial shown text is "Percent", matching item 0; what the user later picks or types
// replaces it.
this.cmbOwnerPayPlan.Text = "Percent";

this.label191.AutoEllipsis = true;
this.label191.AutoSize = true;
this.label191.BackColor = System.Drawing.Color.LightGray;
this.label191.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label191.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label191.Location = new System.Drawing.Point(225, 35);
this.label191.Name = "label191";
this.label191.Size = new System.Drawing.Size(50, 20);
this.label191.TabIndex = 94;
this.label191.Text = "Pay %:";

this.label192.AutoEllipsis = true;
this.label192.AutoSize = true;
this.label192.BackColor = System.Drawing.Color.LightGray;
this.label192.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.label192.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label192.Location = new System.Drawing.Point(6, 35);
this.label192.Name = "label192";
this.label192.Size = new System.Drawing.Size(68, 20);
this.label192.TabIndex = 92;
this.label192.Text = "Pay Plan:";

// The owner date group uses the same location and size as groupBox25 and the same system caption
// color. It holds the owner's start and last masked date boxes with their captions.
this.groupBox26.BackColor = System.Drawing.SystemColors.ActiveCaption;
this.groupBox26.Controls.Add(this.mtxtOwnerLast);
this.groupBox26.Controls.Add(this.label193);
this.groupBox26.Controls.Add(this.mtxtOwnerStart);
this.groupBox26.Controls.Add(this.label194);
this.groupBox26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
// The 10-point Demi caption font here differs from groupBox25's 11-point Heavy caption, so the two
// date boxes do not look identical even though they share bounds.
this.groupBox26.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
this.groupBox26.Location = new System.Drawing.Point(47, 14);
this.groupBox26.Name = "groupBox26";
this.groupBox26.Size = new System.Drawing.Size(411, 58);
        }
    }
}
