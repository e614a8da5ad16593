/*
 * Sets up the layout, fonts, captions and event wiring for a block of truck pay and truck detail
 * fields, and for the Trailers tab page with its group boxes, panel and grids. It is one long run
 * of property assignments and reads no data. Containers receive their children through
 * Controls.Add, and from then on a child's Location is measured from that container rather than
 * from the form. Each handler attached here comes after that control's other properties in this
 * method, so the setup assignments themselves call no handler code. Several groups and controls
 * start hidden and appear only if other form code makes them visible.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using System.Net.Http;

namespace ELNEBEX.UI
{
    public partial class frmQuickSetup : Form
    {
        /// <summary>
        /// Only sets properties and wires handlers, so every control referenced must already be
        /// constructed.
        /// </summary>
        private void InitializeTrailersTab()
        {
            // label117 sits at x=156, just past textBox23, which spans 93 to 155 (93 + 62). Its y
            // of 90 is two pixels below the box top at 88. Each caption in this pay block uses
            // that +2 offset so its text lines up with the text inside the box beside it.
            this.label117.Location = new System.Drawing.Point(156, 90);
            this.label117.Name = "label117";
            this.label117.Size = new System.Drawing.Size(122, 20);
            this.label117.TabIndex = 103;
            this.label117.Text = "Free Empty Miles:";
            // 
            // textBox23
            // 
            this.textBox23.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The left input column of the pay block is x=93, shared by comboBox1, textBox25 and
            // textBox23 at rows y=33, 60 and 88. Moving one box without the others breaks the
            // column.
            this.textBox23.Location = new System.Drawing.Point(93, 88);
            this.textBox23.Name = "textBox23";
            this.textBox23.Size = new System.Drawing.Size(62, 23);
            this.textBox23.TabIndex = 102;
            // TextAlign only changes how the text is drawn inside the box. The Text value that
            // code reads back is unchanged by it.
            this.textBox23.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label118
            // 
            this.label118.AutoEllipsis = true;
            this.label118.AutoSize = true;
            // LightGray with a FixedSingle border is the caption style used across the pay block
            // and the truck detail fields. The captions inside groupBox18 and groupBox19 use
            // LightSteelBlue instead.
            this.label118.BackColor = System.Drawing.Color.LightGray;
            this.label118.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label118.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The left caption column starts at x=6. At 86 wide, this label ends at 92, one pixel
            // before textBox23 begins at 93.
            this.label118.Location = new System.Drawing.Point(6, 90);
            this.label118.Name = "label118";
            // With AutoSize on, this recorded Size is only the measurement taken at design time.
            // At run time the label resizes to fit its Text in its Font, so editing the caption
            // also moves its right edge.
            this.label118.Size = new System.Drawing.Size(86, 20);
            this.label118.TabIndex = 101;
            this.label118.Text = "Empty Rate:";
            // 
            // textBox24
            // 
            this.textBox24.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The right input column is x=278, shared by textBox38 (y=33) and textBox24 (y=60). At
            // 57 wide, both end at 335.
            this.textBox24.Location = new System.Drawing.Point(278, 60);
            this.textBox24.Name = "textBox24";
            this.textBox24.Size = new System.Drawing.Size(57, 23);
            this.textBox24.TabIndex = 100;
            this.textBox24.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label119
            // 
            this.label119.AutoEllipsis = true;
            this.label119.AutoSize = true;
            this.label119.BackColor = System.Drawing.Color.LightGray;
            this.label119.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label119.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The caption for textBox24 starts at x=186 on the y=62 row, two pixels below the box
            // top, like the other captions.
            this.label119.Location = new System.Drawing.Point(186, 62);
            this.label119.Name = "label119";
            this.label119.Size = new System.Drawing.Size(93, 20);
            this.label119.TabIndex = 99;
            this.label119.Text = "Loaded Rate:";
            // 
            // textBox25
            // 
            this.textBox25.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // textBox25 fills the middle row (y=60) of the left input column, under comboBox1 and
            // above textBox23.
            this.textBox25.Location = new System.Drawing.Point(93, 60);
            this.textBox25.Name = "textBox25";
            this.textBox25.Size = new System.Drawing.Size(62, 23);
            this.textBox25.TabIndex = 98;
            this.textBox25.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label120
            // 
            this.label120.AutoEllipsis = true;
            this.label120.AutoSize = true;
            this.label120.BackColor = System.Drawing.Color.LightGray;
            this.label120.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label120.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The middle-row caption uses the same x=6 left edge and +2 vertical offset as
            // label118 and label122.
            this.label120.Location = new System.Drawing.Point(6, 62);
            this.label120.Name = "label120";
            this.label120.Size = new System.Drawing.Size(84, 20);
            this.label120.TabIndex = 97;
            this.label120.Text = "Dispatch %:";
            // 
            // textBox38
            // 
            this.textBox38.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // textBox38 opens the right input column on the top row (y=33), level with comboBox1
            // on the left.
            this.textBox38.Location = new System.Drawing.Point(278, 33);
            this.textBox38.Name = "textBox38";
            this.textBox38.Size = new System.Drawing.Size(57, 23);
            this.textBox38.TabIndex = 96;
            this.textBox38.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            // The list holds two strings. The combo keeps the default DropDown style, which lets
            // the user type text that is in neither item, so code that reads Text cannot assume it
            // is one of these two.
            this.comboBox1.Items.AddRange(new object[] {
            "Percent",
            "Mileage"});
            this.comboBox1.Location = new System.Drawing.Point(93, 33);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(83, 25);
            this.comboBox1.TabIndex = 95;
            // The starting Text matches the first item, so the box opens showing that word before
            // any user input.
            this.comboBox1.Text = "Percent";
            // 
            // label121
            // 
            this.label121.AutoEllipsis = true;
            this.label121.AutoSize = true;
            this.label121.BackColor = System.Drawing.Color.LightGray;
            this.label121.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label121.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // At x=225 and 50 wide, this caption ends at 275, three pixels before textBox38 at 278
            // on the same top row.
            this.label121.Location = new System.Drawing.Point(225, 35);
            this.label121.Name = "label121";
            this.label121.Size = new System.Drawing.Size(50, 20);
            this.label121.TabIndex = 94;
            this.label121.Text = "Pay %:";
            // 
            // label122
            // 
            this.label122.AutoEllipsis = true;
            this.label122.AutoSize = true;
            this.label122.BackColor = System.Drawing.Color.LightGray;
            this.label122.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label122.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The top-row caption of the left column. It is paired with comboBox1, which starts at
            // x=93.
            this.label122.Location = new System.Drawing.Point(6, 35);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(68, 20);
            this.label122.TabIndex = 92;
            this.label122.Text = "Pay Plan:";
            // 
            // groupBox18
            // 
            this.groupBox18.BackColor = System.Drawing.SystemColors.ActiveCaption;
            // The four children are added before their own properties are set further down. Their
            // Locations are measured from the group: mtxtTruckLast at x=309 sits at 47 + 309 = 356
            // on the parent.
            this.groupBox18.Controls.Add(this.mtxtTruckLast);
            this.groupBox18.Controls.Add(this.label123);
            this.groupBox18.Controls.Add(this.mtxtTruckStart);
            this.groupBox18.Controls.Add(this.label124);
            this.groupBox18.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // A child that does not set its own Font inherits its container's Font. All four
            // children here set 10-point Demi, so this 11-point Heavy font shows only in the group
            // caption.
            this.groupBox18.Font = new System.Drawing.Font("Franklin Gothic Heavy", 11F);
            // The group covers x 47 to 458 and y 14 to 72. mtxtTruckLast ends at 309 + 96 = 405,
            // inside the 411-wide group.
            this.groupBox18.Location = new System.Drawing.Point(47, 14);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(411, 58);
            this.groupBox18.TabIndex = 490;
            // With TabStop false the group itself never takes focus. Tabbing passes into its
            // focusable children instead.
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "With Carrier From Start Date To Last Date";
            // 
            // mtxtTruckLast
            // 
            this.mtxtTruckLast.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.mtxtTruckLast.Location = new System.Drawing.Point(309, 25);
            // In this mask each 0 requires one digit and each '/' is a date separator, which is
            // shown using the current culture's separator. That makes eight digit positions. A
            // partly filled box still holds the separator characters in its Text.
            this.mtxtTruckLast.Mask = "00/00/0000";
            this.mtxtTruckLast.Name = "mtxtTruckLast";
            this.mtxtTruckLast.Size = new System.Drawing.Size(96, 23);
            // TabIndex 20 follows mtxtTruckStart's 19, so Tab moves from the start date to the
            // last date inside the group.
            this.mtxtTruckLast.TabIndex = 20;
            this.mtxtTruckLast.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // With ValidatingType set to DateTime, validation parses the masked text as a DateTime
            // using the current culture and reports the result through the TypeValidationCompleted
            // event. A month of 13 satisfies the digit-only mask but fails that parse.
            this.mtxtTruckLast.ValidatingType = typeof(System.DateTime);
            // Focus arriving runs EnterLastDateControl_Enter, and focus going away runs
            // mtxtTruckLast_Leave. For any one visit to the box, the Enter handler runs before the
            // Leave handler.
            this.mtxtTruckLast.Enter += new System.EventHandler(this.EnterLastDateControl_Enter);
            this.mtxtTruckLast.Leave += new System.EventHandler(this.mtxtTruckLast_Leave);
            // 
            // label123
            // 
            this.label123.AutoEllipsis = true;
            this.label123.AutoSize = true;
            this.label123.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label123.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label123.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // This caption ends at 229 + 74 = 303, leaving a six-pixel gap before mtxtTruckLast at
            // 309 on the group's y=25 row.
            this.label123.Location = new System.Drawing.Point(229, 26);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(74, 20);
            this.label123.TabIndex = 94;
            this.label123.Text = "Last Date:";
            // 
            // mtxtTruckStart
            // 
            this.mtxtTruckStart.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // The start-date box sits at x=88, just right of label124, which spans 4 to 82.
            this.mtxtTruckStart.Location = new System.Drawing.Point(88, 25);
            this.mtxtTruckStart.Mask = "00/00/0000";
            this.mtxtTruckStart.Name = "mtxtTruckStart";
            this.mtxtTruckStart.Size = new System.Drawing.Size(96, 23);
            this.mtxtTruckStart.TabIndex = 19;
            this.mtxtTruckStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // This box uses the same mask and DateTime validating type as mtxtTruckLast, so
            // entries in both boxes are parsed with the same rules.
            this.mtxtTruckStart.ValidatingType = typeof(System.DateTime);
            // 
            // label124
            // 
            this.label124.AutoEllipsis = true;
            this.label124.AutoSize = true;
            this.label124.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label124.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label124.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label124.Location = new System.Drawing.Point(4, 26);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(78, 20);
            this.label124.TabIndex = 92;
            this.label124.Text = "Start Date:";
            // 
            // txtTruckNumber
            // 
            this.txtTruckNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // At 14 points Heavy, this box is larger than the 10-point detail fields, which gives
            // it its recorded 29-pixel height.
            this.txtTruckNumber.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
            // The box spans 301 to 457. That right edge lines up with the truck detail column,
            // where txtTruckYear, txtTruckState and txtTruckTireCount end at 409 + 48 = 457 and
            // txtTruckMake and txtTruckModel at 136 + 322 = 458.
            this.txtTruckNumber.Location = new System.Drawing.Point(301, 82);
            this.txtTruckNumber.Name = "txtTruckNumber";
            this.txtTruckNumber.Size = new System.Drawing.Size(156, 29);
            this.txtTruckNumber.TabIndex = 478;
            this.txtTruckNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Leave runs txtTruckNumber_Leave whenever focus moves off the box, whether or not the
            // text was changed.
            this.txtTruckNumber.Leave += new System.EventHandler(this.txtTruckNumber_Leave);
            // 
            // label126
            // 
            this.label126.AutoEllipsis = true;
            this.label126.AutoSize = true;
            this.label126.BackColor = System.Drawing.Color.LightGray;
            this.label126.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label126.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
            // This caption spans 138 to 277 (138 + 139), leaving a 24-pixel gap before
            // txtTruckNumber at 301 on the same row.
            this.label126.Location = new System.Drawing.Point(138, 83);
            this.label126.Name = "label126";
            this.label126.Size = new System.Drawing.Size(139, 26);
            this.label126.TabIndex = 503;
            this.label126.Text = "Truck Number:";
            // A Label does not take focus, so this Click handler runs on mouse clicks over the
            // caption and not from the keyboard.
            this.label126.Click += new System.EventHandler(this.label126_Click);
            // 
            // txtTruckTireCount
            // 
            this.txtTruckTireCount.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTruckTireCount.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTruckTireCount.Location = new System.Drawing.Point(409, 253);
            this.txtTruckTireCount.Name = "txtTruckTireCount";
            this.txtTruckTireCount.Size = new System.Drawing.Size(48, 23);
            this.txtTruckTireCount.TabIndex = 486;
            this.txtTruckTireCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // TextChanged fires on every edit and also whenever code assigns a different Text
            // value. The handler therefore runs once per keystroke and again when code fills the
            // box.
            this.txtTruckTireCount.TextChanged += new System.EventHandler(this.txtTruckTireCount_TextChanged);
            // 
            // label130
            // 
            this.label130.AutoEllipsis = true;
            this.label130.AutoSize = true;
            this.label130.BackColor = System.Drawing.Color.LightGray;
            this.label130.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label130.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // This caption spans 292 to 405, four pixels before txtTruckTireCount at 409 on the
            // tire row.
            this.label130.Location = new System.Drawing.Point(292, 255);
            this.label130.Name = "label130";
            this.label130.Size = new System.Drawing.Size(113, 20);
            this.label130.TabIndex = 502;
            this.label130.Text = "Number of Tires:";
            this.label130.Click += new System.EventHandler(this.label130_Click);
            // 
            // txtTruckTireSize
            // 
            this.txtTruckTireSize.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTruckTireSize.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The tire-size box spans 136 to 291, and label130 starts at 292, one pixel after it.
            this.txtTruckTireSize.Location = new System.Drawing.Point(136, 253);
            this.txtTruckTireSize.Name = "txtTruckTireSize";
            this.txtTruckTireSize.Size = new System.Drawing.Size(155, 23);
            this.txtTruckTireSize.TabIndex = 485;
            // Like the other truck detail boxes, this TextChanged handler runs on typing and on
            // programmatic changes to the text.
            this.txtTruckTireSize.TextChanged += new System.EventHandler(this.txtTruckTireSize_TextChanged);
            // 
            // lblTruckDB_ID
            // 
            this.lblTruckDB_ID.AutoEllipsis = true;
            this.lblTruckDB_ID.AutoSize = true;
            this.lblTruckDB_ID.BackColor = System.Drawing.Color.LightGray;
            this.lblTruckDB_ID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTruckDB_ID.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The label is placed at x=889, well right of the truck detail column that ends near
            // 458.
            this.lblTruckDB_ID.Location = new System.Drawing.Point(889, 51);
            this.lblTruckDB_ID.Name = "lblTruckDB_ID";
            this.lblTruckDB_ID.Size = new System.Drawing.Size(50, 20);
            this.lblTruckDB_ID.TabIndex = 501;
            this.lblTruckDB_ID.Text = "Cell 1:";
            // A hidden label is not drawn and cannot be clicked, but code can still set and read
            // its Text, so it can hold a value out of the user's view.
            this.lblTruckDB_ID.Visible = false;
            // 
            // label134
            // 
            this.label134.AutoEllipsis = true;
            this.label134.AutoSize = true;
            this.label134.BackColor = System.Drawing.Color.LightGray;
            this.label134.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label134.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label134.Location = new System.Drawing.Point(52, 255);
            this.label134.Name = "label134";
            this.label134.Size = new System.Drawing.Size(66, 20);
            this.label134.TabIndex = 500;
            this.label134.Text = "Tire Size:";
            this.label134.Click += new System.EventHandler(this.label134_Click);
            // 
            // lblTruckOwner
            // 
            this.lblTruckOwner.AutoEllipsis = true;
            this.lblTruckOwner.AutoSize = true;
            this.lblTruckOwner.BackColor = System.Drawing.Color.LightGray;
            this.lblTruckOwner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTruckOwner.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The label starts at x=135, one pixel left of the x=136 edge used by the truck detail
            // inputs.
            this.lblTruckOwner.Location = new System.Drawing.Point(135, 348);
            this.lblTruckOwner.Name = "lblTruckOwner";
            // The recorded 134 by 74 size fits four lines of 10-point text. At run time AutoSize
            // recomputes it from whatever Text code assigns.
            this.lblTruckOwner.Size = new System.Drawing.Size(134, 74);
            this.lblTruckOwner.TabIndex = 499;
            // The starting text has four lines separated by \r\n. Because AutoSize is on, the
            // label grows to show every line that code later assigns.
            this.lblTruckOwner.Text = "JOHN SAMPLE\r\n1234 SOME STREET\r\nANYTOWN, TX 00000\r\n555-010-0000";
            this.lblTruckOwner.Click += new System.EventHandler(this.lblTruckOwner_Click);
            // 
            // txtTruckState
            // 
            this.txtTruckState.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTruckState.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The plate row sits at y=226, and this box at x=409 shares the right-hand sub-column
            // with the year and tire-count boxes.
            this.txtTruckState.Location = new System.Drawing.Point(409, 226);
            this.txtTruckState.Name = "txtTruckState";
            this.txtTruckState.Size = new System.Drawing.Size(48, 23);
            this.txtTruckState.TabIndex = 484;
            this.txtTruckState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Like the other detail boxes, the state box runs its TextChanged handler on every
            // change, including changes made by code.
            this.txtTruckState.TextChanged += new System.EventHandler(this.txtTruckState_TextChanged);
            // 
            // label136
            // 
            this.label136.AutoEllipsis = true;
            this.label136.AutoSize = true;
            this.label136.BackColor = System.Drawing.Color.LightGray;
            this.label136.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label136.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // This caption spans 296 to 411, which reaches two pixels into the x=409 state box on
            // the same row.
            this.label136.Location = new System.Drawing.Point(296, 228);
            this.label136.Name = "label136";
            this.label136.Size = new System.Drawing.Size(115, 20);
            this.label136.TabIndex = 498;
            this.label136.Text = "Reg. Plate State:";
            this.label136.Click += new System.EventHandler(this.label136_Click);
            // 
            // txtTruckPlate
            // 
            this.txtTruckPlate.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTruckPlate.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The plate box spans 136 to 291, matching txtTruckTireSize in the row below, so the
            // two left inputs align.
            this.txtTruckPlate.Location = new System.Drawing.Point(136, 226);
            this.txtTruckPlate.Name = "txtTruckPlate";
            this.txtTruckPlate.Size = new System.Drawing.Size(155, 23);
            this.txtTruckPlate.TabIndex = 483;
            this.txtTruckPlate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTruckPlate.TextChanged += new System.EventHandler(this.txtTruckPlate_TextChanged);
            // 
            // label137
            // 
            this.label137.AutoEllipsis = true;
            this.label137.AutoSize = true;
            this.label137.BackColor = System.Drawing.Color.LightGray;
            this.label137.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label137.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The plate caption starts at x=49, the left edge shared with label139, label130's row
            // and the owner captions.
            this.label137.Location = new System.Drawing.Point(49, 228);
            this.label137.Name = "label137";
            this.label137.Size = new System.Drawing.Size(86, 20);
            this.label137.TabIndex = 497;
            this.label137.Text = "Reg. Plate#:";
            this.label137.Click += new System.EventHandler(this.label137_Click);
            // 
            // txtTruckModel
            // 
            this.txtTruckModel.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTruckModel.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The detail rows run from top to bottom at y=120 (VIN and year), 146 (make), 171
            // (model), 226 (plate and state) and 253 (tire size and count). lblTruckFullName sits
            // at y=200 in the gap between model and plate.
            this.txtTruckModel.Location = new System.Drawing.Point(136, 171);
            this.txtTruckModel.Name = "txtTruckModel";
            // At 322 wide, the model box ends at 458, the same right edge as txtTruckMake and
            // groupBox18.
            this.txtTruckModel.Size = new System.Drawing.Size(322, 23);
            this.txtTruckModel.TabIndex = 482;
            // The model box has no TextAlign setting, so its text stays left-aligned, unlike the
            // centered plate, state and number boxes.
            this.txtTruckModel.TextChanged += new System.EventHandler(this.txtTruckModel_TextChanged);
            // 
            // label138
            // 
            this.label138.AutoEllipsis = true;
            this.label138.AutoSize = true;
            this.label138.BackColor = System.Drawing.Color.LightGray;
            this.label138.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label138.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label138.Location = new System.Drawing.Point(48, 173);
            this.label138.Name = "label138";
            this.label138.Size = new System.Drawing.Size(53, 20);
            this.label138.TabIndex = 496;
            this.label138.Text = "Model:";
            this.label138.Click += new System.EventHandler(this.label138_Click);
            // 
            // txtTruckMake
            // 
            this.txtTruckMake.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTruckMake.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The make box sits directly above txtTruckModel with the same left edge and width, so
            // both rows span 136 to 458.
            this.txtTruckMake.Location = new System.Drawing.Point(136, 146);
            this.txtTruckMake.Name = "txtTruckMake";
            this.txtTruckMake.Size = new System.Drawing.Size(322, 23);
            this.txtTruckMake.TabIndex = 481;
            this.txtTruckMake.TextChanged += new System.EventHandler(this.txtTruckMake_TextChanged);
            // 
            // label139
            // 
            this.label139.AutoEllipsis = true;
            this.label139.AutoSize = true;
            this.label139.BackColor = System.Drawing.Color.LightGray;
            this.label139.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label139.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label139.Location = new System.Drawing.Point(49, 148);
            this.label139.Name = "label139";
            this.label139.Size = new System.Drawing.Size(49, 20);
            this.label139.TabIndex = 495;
            this.label139.Text = "Make:";
            this.label139.Click += new System.EventHandler(this.label139_Click);
            // 
            // lblTruckFullName
            // 
            this.lblTruckFullName.AutoEllipsis = true;
            this.lblTruckFullName.AutoSize = true;
            this.lblTruckFullName.BackColor = System.Drawing.Color.LightGray;
            this.lblTruckFullName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTruckFullName.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Unlike the other captions, this label sits in the input column at x=136 rather than
            // the caption column. AutoSize lets it widen to fit any text code assigns.
            this.lblTruckFullName.Location = new System.Drawing.Point(136, 200);
            this.lblTruckFullName.Name = "lblTruckFullName";
            this.lblTruckFullName.Size = new System.Drawing.Size(78, 20);
            this.lblTruckFullName.TabIndex = 494;
            this.lblTruckFullName.Text = "Full Name:";
            // This is a Click handler on a label, so it runs only on mouse clicks over the label.
            this.lblTruckFullName.Click += new System.EventHandler(this.lblTruckFullName_Click);
            // 
            // txtTruckYear
            // 
            this.txtTruckYear.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTruckYear.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The year box spans 409 to 457 on the VIN row. It has no TextAlign setting, so its
            // text is left-aligned, unlike the centered state and tire-count boxes.
            this.txtTruckYear.Location = new System.Drawing.Point(409, 120);
            this.txtTruckYear.Name = "txtTruckYear";
            this.txtTruckYear.Size = new System.Drawing.Size(48, 23);
            this.txtTruckYear.TabIndex = 480;
            this.txtTruckYear.TextChanged += new System.EventHandler(this.txtTruckYear_TextChanged);
            // 
            // label141
            // 
            this.label141.AutoEllipsis = true;
            this.label141.AutoSize = true;
            this.label141.BackColor = System.Drawing.Color.LightGray;
            this.label141.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label141.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The year caption spans 364 to 405, four pixels before the year box at 409.
            this.label141.Location = new System.Drawing.Point(364, 122);
            this.label141.Name = "label141";
            this.label141.Size = new System.Drawing.Size(41, 20);
            this.label141.TabIndex = 493;
            this.label141.Text = "Year:";
            this.label141.Click += new System.EventHandler(this.label141_Click);
            // 
            // txtTruckVIN
            // 
            this.txtTruckVIN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTruckVIN.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTruckVIN.Location = new System.Drawing.Point(136, 120);
            this.txtTruckVIN.Name = "txtTruckVIN";
            // At 198 wide, the VIN box spans 136 to 334, leaving room for the year caption at 364
            // on the same row.
            this.txtTruckVIN.Size = new System.Drawing.Size(198, 23);
            this.txtTruckVIN.TabIndex = 479;
            // The VIN box runs its TextChanged handler on every edit and on every programmatic
            // change to its text.
            this.txtTruckVIN.TextChanged += new System.EventHandler(this.txtTruckVIN_TextChanged);
            // 
            // label142
            // 
            this.label142.AutoEllipsis = true;
            this.label142.AutoSize = true;
            this.label142.BackColor = System.Drawing.Color.LightGray;
            this.label142.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label142.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label142.Location = new System.Drawing.Point(48, 122);
            this.label142.Name = "label142";
            this.label142.Size = new System.Drawing.Size(35, 20);
            this.label142.TabIndex = 492;
            this.label142.Text = "VIN:";
            this.label142.Click += new System.EventHandler(this.label142_Click);
            // 
            // richTextBoxTruckDuplicates
            // 
            this.richTextBoxTruckDuplicates.BackColor = System.Drawing.Color.LightSkyBlue;
            this.richTextBoxTruckDuplicates.Location = new System.Drawing.Point(1092, 14);
            this.richTextBoxTruckDuplicates.Name = "richTextBoxTruckDuplicates";
            this.richTextBoxTruckDuplicates.Size = new System.Drawing.Size(340, 606);
            this.richTextBoxTruckDuplicates.TabIndex = 534;
            // It starts with empty text, and anything in it comes from later assignments.
            this.richTextBoxTruckDuplicates.Text = "";
            // 
            // tabPageTrailers
            // 
            this.tabPageTrailers.AutoScroll = true;
            // Order in the Controls collection sets z-order. Controls added earlier are drawn on
            // top of later ones where they overlap, so btnChangeTrailerNumber is topmost.
            this.tabPageTrailers.Controls.Add(this.btnChangeTrailerNumber);
            this.tabPageTrailers.Controls.Add(this.dgvTrailerDocuments);
            this.tabPageTrailers.Controls.Add(this.panel_Trailers);
            this.tabPageTrailers.Controls.Add(this.label263);
            this.tabPageTrailers.Controls.Add(this.txtTrailerServiceInterval);
            this.tabPageTrailers.Controls.Add(this.label261);
            this.tabPageTrailers.Controls.Add(this.dgvTrailersHolder);
            this.tabPageTrailers.Controls.Add(this.cbxTrailerNewTrailer);
            this.tabPageTrailers.Controls.Add(this.lblTrailerNewNotice);
            this.tabPageTrailers.Controls.Add(this.checkBox5);
            this.tabPageTrailers.Controls.Add(this.btnTrailerSaveData);
            this.tabPageTrailers.Controls.Add(this.label157);
            this.tabPageTrailers.Controls.Add(this.cmbTrailerType);
            this.tabPageTrailers.Controls.Add(this.label125);
            this.tabPageTrailers.Controls.Add(this.textBox2);
            this.tabPageTrailers.Controls.Add(this.label127);
            this.tabPageTrailers.Controls.Add(this.label128);
            this.tabPageTrailers.Controls.Add(this.cmbTrailerOwner);
            this.tabPageTrailers.Controls.Add(this.label129);
            this.tabPageTrailers.Controls.Add(this.lblTrailerActiveInActive);
            this.tabPageTrailers.Controls.Add(this.groupBox19);
            this.tabPageTrailers.Controls.Add(this.groupBox20);
            this.tabPageTrailers.Controls.Add(this.groupBox22);
            this.tabPageTrailers.Controls.Add(this.groupBox23);
            this.tabPageTrailers.Controls.Add(this.groupBox24);
            this.tabPageTrailers.Controls.Add(this.groupBox25);
            this.tabPageTrailers.Controls.Add(this.txtTrailerNumber);
            this.tabPageTrailers.Controls.Add(this.label159);
            this.tabPageTrailers.Controls.Add(this.txtTrailerTireCount);
            this.tabPageTrailers.Controls.Add(this.label160);
            this.tabPageTrailers.Controls.Add(this.txtTrailerTireSize);
            this.tabPageTrailers.Controls.Add(this.lblTrailerDB_ID);
            this.tabPageTrailers.Controls.Add(this.label161);
            this.tabPageTrailers.Controls.Add(this.lblTrailerOwner);
            this.tabPageTrailers.Controls.Add(this.txtTrailerState);
            this.tabPageTrailers.Controls.Add(this.label162);
            this.tabPageTrailers.Controls.Add(this.txtTrailerPlate);
            this.tabPageTrailers.Controls.Add(this.label163);
            this.tabPageTrailers.Controls.Add(this.txtTrailerModel);
            this.tabPageTrailers.Controls.Add(this.label164);
            this.tabPageTrailers.Controls.Add(this.txtTrailerMake);
            this.tabPageTrailers.Controls.Add(this.label165);
            this.tabPageTrailers.Controls.Add(this.lblTrailerFullName);
            this.tabPageTrailers.Controls.Add(this.txtTrailerYear);
            this.tabPageTrailers.Controls.Add(this.label166);
            this.tabPageTrailers.Controls.Add(this.txtTrailerVIN);
            this.tabPageTrailers.Controls.Add(this.label167);
            // A TabControl positions and sizes its pages to fit its own display area. This
            // Location and Size therefore reflect that area at design time.
            this.tabPageTrailers.Location = new System.Drawing.Point(4, 77);
            this.tabPageTrailers.Name = "tabPageTrailers";
            this.tabPageTrailers.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTrailers.Size = new System.Drawing.Size(1338, 563);
            // Page order in the tab strip follows the TabControl's TabPages collection, not this
            // TabIndex.
            this.tabPageTrailers.TabIndex = 4;
            // The caption ends with three spaces, so any code that compares a tab's Text against
            // this string must include them.
            this.tabPageTrailers.Text = "Trailers   ";
            // UseVisualStyleBackColor draws the page background with the current visual style
            // instead of its BackColor when visual styles are available.
            this.tabPageTrailers.UseVisualStyleBackColor = true;
            // 
            // btnChangeTrailerNumber
            // 
            this.btnChangeTrailerNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChangeTrailerNumber.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnChangeTrailerNumber.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnChangeTrailerNumber.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The button sits at x=1349 to 1571 and y=1183 to 1219, past the 1338 by 563 page, so
            // it is reached through the page's AutoScroll scrollbars.
            this.btnChangeTrailerNumber.Location = new System.Drawing.Point(1349, 1183);
            this.btnChangeTrailerNumber.Name = "btnChangeTrailerNumber";
            this.btnChangeTrailerNumber.Size = new System.Drawing.Size(222, 36);
            this.btnChangeTrailerNumber.TabIndex = 534;
            this.btnChangeTrailerNumber.Text = "Change Trailer Number";
            this.btnChangeTrailerNumber.UseVisualStyleBackColor = false;
            // Clicking the button runs btnChangeTrailerNumber_Click.
            this.btnChangeTrailerNumber.Click += new System.EventHandler(this.btnChangeTrailerNumber_Click);
            // 
            // dgvTrailerDocuments
            // 
            this.dgvTrailerDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // The documents grid covers x 805 to 1045 and y 87 to 237, to the right of
            // panel_Trailers, which ends at x=787.
            this.dgvTrailerDocuments.Location = new System.Drawing.Point(805, 87);
            this.dgvTrailerDocuments.Name = "dgvTrailerDocuments";
            this.dgvTrailerDocuments.Size = new System.Drawing.Size(240, 150);
            this.dgvTrailerDocuments.TabIndex = 533;
            // DataSourceChanged fires each time a new DataSource is assigned, including one that
            // replaces an earlier source. CellContentClick fires only when the click lands on a
            // cell's content, such as its text or button, and not on empty cell space.
            this.dgvTrailerDocuments.DataSourceChanged += new System.EventHandler(this.dgvTrailerDocuments_DataSourceChanged);
            this.dgvTrailerDocuments.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTrailerDocuments_CellContentClick);
            // 
            // panel_Trailers
            // 
            this.panel_Trailers.Controls.Add(this.dgvTrailerList);
            this.panel_Trailers.Controls.Add(this.label_Trailers);
            this.panel_Trailers.Location = new System.Drawing.Point(474, 75);
            this.panel_Trailers.Name = "panel_Trailers";
            this.panel_Trailers.Size = new System.Drawing.Size(313, 211);
            this.panel_Trailers.TabIndex = 532;
            // 
            // dgvTrailerList
            // 
            this.dgvTrailerList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTrailerList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // The grid is anchored on all four sides. Its margins inside the 313 by 211 panel are
            // 3 left, 24 top, 313 − 3 − 308 = 2 right and 211 − 24 − 184 = 3 bottom, and they stay
            // fixed, so the grid stretches if the panel is resized.
            this.dgvTrailerList.Location = new System.Drawing.Point(3, 24);
            this.dgvTrailerList.Name = "dgvTrailerList";
            this.dgvTrailerList.Size = new System.Drawing.Size(308, 184);
            this.dgvTrailerList.TabIndex = 521;
            // As on the documents grid, this handler runs only for clicks on cell content, not on
            // blank space or headers.
            this.dgvTrailerList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTrailerList_CellContentClick);
            // 
            // label_Trailers
            // 
            this.label_Trailers.AutoSize = true;
            this.label_Trailers.Location = new System.Drawing.Point(-1, 2);
            this.label_Trailers.Name = "label_Trailers";
            this.label_Trailers.Size = new System.Drawing.Size(97, 17);
            this.label_Trailers.TabIndex = 523;
            this.label_Trailers.Text = "Driver List here";
            // 
            // label263
            // 
            this.label263.AutoEllipsis = true;
            this.label263.AutoSize = true;
            this.label263.BackColor = System.Drawing.Color.LightGray;
            this.label263.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label263.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // "miles" sits at x=411, two pixels after txtTrailerServiceInterval ends at 348 + 61 =
            // 409, so the row reads caption, box, unit.
            this.label263.Location = new System.Drawing.Point(411, 524);
            this.label263.Name = "label263";
            this.label263.Size = new System.Drawing.Size(44, 20);
            this.label263.TabIndex = 515;
            this.label263.Text = "miles";
            // 
            // txtTrailerServiceInterval
            // 
            this.txtTrailerServiceInterval.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTrailerServiceInterval.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTrailerServiceInterval.Location = new System.Drawing.Point(348, 520);
            this.txtTrailerServiceInterval.Name = "txtTrailerServiceInterval";
            this.txtTrailerServiceInterval.Size = new System.Drawing.Size(61, 23);
            this.txtTrailerServiceInterval.TabIndex = 513;
            this.txtTrailerServiceInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label261
            // 
            this.label261.AutoEllipsis = true;
            this.label261.AutoSize = true;
            this.label261.BackColor = System.Drawing.Color.LightGray;
            this.label261.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label261.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The interval caption spans 233 to 342, six pixels before the box at 348, and its y
            // of 522 is the usual two pixels below the box's 520.
            this.label261.Location = new System.Drawing.Point(233, 522);
            this.label261.Name = "label261";
            this.label261.Size = new System.Drawing.Size(109, 20);
            this.label261.TabIndex = 514;
            this.label261.Text = "Service Interval:";
            // 
            // dgvTrailersHolder
            // 
            this.dgvTrailersHolder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // The grid is placed at (603, 519) but starts hidden. A hidden DataGridView still
            // accepts a DataSource and holds rows, so code can work with its data while nothing is
            // shown.
            this.dgvTrailersHolder.Location = new System.Drawing.Point(603, 519);
            this.dgvTrailersHolder.Name = "dgvTrailersHolder";
            this.dgvTrailersHolder.Size = new System.Drawing.Size(291, 150);
            this.dgvTrailersHolder.TabIndex = 512;
            this.dgvTrailersHolder.Visible = false;
            // 
            // cbxTrailerNewTrailer
            // 
            this.cbxTrailerNewTrailer.AutoSize = true;
            this.cbxTrailerNewTrailer.BackColor = System.Drawing.Color.Orange;
            // Bold and Italic are combined with a bitwise OR of FontStyle flags, giving a 14-point
            // bold italic Calibri font.
            this.cbxTrailerNewTrailer.Font = new System.Drawing.Font("Calibri", 14F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.cbxTrailerNewTrailer.Location = new System.Drawing.Point(744, 14);
            this.cbxTrailerNewTrailer.Name = "cbxTrailerNewTrailer";
            this.cbxTrailerNewTrailer.Size = new System.Drawing.Size(239, 27);
            this.cbxTrailerNewTrailer.TabIndex = 511;
            this.cbxTrailerNewTrailer.Text = "Click For New Trailer Setup";
            this.cbxTrailerNewTrailer.UseVisualStyleBackColor = false;
            // CheckedChanged fires on both checking and unchecking, and also when code changes
            // Checked. The box starts unchecked before the handler is attached, so startup raises
            // no call.
            this.cbxTrailerNewTrailer.CheckedChanged += new System.EventHandler(this.cbxTrailerNewTrailer_CheckedChanged);
            // 
            // lblTrailerNewNotice
            // 
            this.lblTrailerNewNotice.AutoSize = true;
            this.lblTrailerNewNotice.BackColor = System.Drawing.Color.Yellow;
            // The notice uses 30-point type, giving it a recorded 47-pixel height at (471, 14),
            // above panel_Trailers, which starts at y=75.
            this.lblTrailerNewNotice.Font = new System.Drawing.Font("Franklin Gothic Demi", 30F);
            this.lblTrailerNewNotice.Location = new System.Drawing.Point(471, 14);
            this.lblTrailerNewNotice.Name = "lblTrailerNewNotice";
            this.lblTrailerNewNotice.Size = new System.Drawing.Size(219, 47);
            this.lblTrailerNewNotice.TabIndex = 510;
            this.lblTrailerNewNotice.Text = "New Trailer";
            this.lblTrailerNewNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // The notice starts hidden and stays that way until code sets Visible to true.
            this.lblTrailerNewNotice.Visible = false;
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.BackColor = System.Drawing.Color.Orange;
            this.checkBox5.Font = new System.Drawing.Font("Calibri", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            // The box sits at y=45, just below cbxTrailerNewTrailer, which ends at 14 + 27 = 41,
            // and shares its x of 744.
            this.checkBox5.Location = new System.Drawing.Point(744, 45);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(196, 23);
            this.checkBox5.TabIndex = 509;
            this.checkBox5.Text = "Click For Company Trailer";
            this.checkBox5.UseVisualStyleBackColor = false;
            // Hidden at startup, so it cannot be clicked and its Checked state changes only
            // through code.
            this.checkBox5.Visible = false;
            // 
            // btnTrailerSaveData
            // 
            this.btnTrailerSaveData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTrailerSaveData.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnTrailerSaveData.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnTrailerSaveData.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // At (1394, 1646) with a 195 by 36 size, the button reaches x=1589 and y=1682, the
            // farthest extent listed here. The AutoScroll range must stretch that far for it to be
            // reached.
            this.btnTrailerSaveData.Location = new System.Drawing.Point(1394, 1646);
            this.btnTrailerSaveData.Name = "btnTrailerSaveData";
            this.btnTrailerSaveData.Size = new System.Drawing.Size(195, 36);
            this.btnTrailerSaveData.TabIndex = 485;
            this.btnTrailerSaveData.Text = "Save Trailer Data";
            this.btnTrailerSaveData.UseVisualStyleBackColor = false;
            // Clicking the button runs btnTrailerSaveData_Click.
            this.btnTrailerSaveData.Click += new System.EventHandler(this.btnTrailerSaveData_Click);
            // 
            // label157
            // 
            this.label157.AutoSize = true;
            this.label157.BackColor = System.Drawing.Color.LightGray;
            // Fixed3D borders with 9-point italic text mark the hint labels (label157, label127,
            // label128 and label144), setting them apart from the FixedSingle field captions.
            this.label157.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label157.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label157.Location = new System.Drawing.Point(48, 199);
            this.label157.Name = "label157";
            this.label157.Size = new System.Drawing.Size(240, 18);
            this.label157.TabIndex = 508;
            this.label157.Text = "Select Trailer type e.g  DRY VAN, REEFER etc";
            // 
            // cmbTrailerType
            // 
            this.cmbTrailerType.FormattingEnabled = true;
            // The five type names are fixed choices, but the default DropDown style also accepts
            // typed text. Code that reads the trailer type should expect values outside this list.
            this.cmbTrailerType.Items.AddRange(new object[] {
            "DRY VAN",
            "FLAT BED",
            "REEFER",
            "TANKER",
            "OTHER"});
            // The type combo starts at x=134, two pixels left of the x=136 input edge used by the
            // truck detail fields, and sits just below its hint label at y=199.
            this.cmbTrailerType.Location = new System.Drawing.Point(134, 219);
            this.cmbTrailerType.Name = "cmbTrailerType";
            this.cmbTrailerType.Size = new System.Drawing.Size(321, 23);
            this.cmbTrailerType.TabIndex = 477;
            // The starting Text matches the first list item, so a new entry shows that type until
            // the user or code changes it.
            this.cmbTrailerType.Text = "DRY VAN";
            // 
            // label125
            // 
            this.label125.AutoEllipsis = true;
            this.label125.AutoSize = true;
            this.label125.BackColor = System.Drawing.Color.LightGray;
            this.label125.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label125.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label125.Location = new System.Drawing.Point(48, 221);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(84, 20);
            this.label125.TabIndex = 507;
            this.label125.Text = "Select Type:";
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.White;
            this.textBox2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // The PanEast cursor appears when the pointer is over the box, which only happens once
            // code makes it visible.
            this.textBox2.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.textBox2.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.textBox2.Location = new System.Drawing.Point(618, 458);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(281, 23);
            this.textBox2.TabIndex = 499;
            this.textBox2.Text = "REQUEST AN API FROM KT";
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // The box starts hidden with its text already set, so that text is only seen after
            // code shows the box.
            this.textBox2.Visible = false;
            // 
            // label127
            // 
            this.label127.AutoSize = true;
            this.label127.BackColor = System.Drawing.Color.LightGray;
            this.label127.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label127.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label127.Location = new System.Drawing.Point(712, 258);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(133, 50);
            this.label127.TabIndex = 506;
            this.label127.Text = "Please enter and save\r\nthe ELD Device number \r\nfor this truck";
            // This hint starts hidden, and its text stays out of view until code sets Visible.
            this.label127.Visible = false;
            // 
            // label128
            // 
            this.label128.AutoSize = true;
            this.label128.BackColor = System.Drawing.Color.LightGray;
            this.label128.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label128.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The owner hint sits at y=354, just above cmbTrailerOwner at 373 and its caption
            // label129 at 375.
            this.label128.Location = new System.Drawing.Point(49, 354);
            this.label128.Name = "label128";
            this.label128.Size = new System.Drawing.Size(383, 18);
            this.label128.TabIndex = 505;
            this.label128.Text = "If the owner of this trailer is not the driver, please enter the owner below";
            // 
            // cmbTrailerOwner
            // 
            this.cmbTrailerOwner.FormattingEnabled = true;
            // The owner combo starts with the same two strings and the same starting text as
            // comboBox1. Its DropDown style also accepts typed text.
            this.cmbTrailerOwner.Items.AddRange(new object[] {
            "Percent",
            "Mileage"});
            this.cmbTrailerOwner.Location = new System.Drawing.Point(136, 373);
            this.cmbTrailerOwner.Name = "cmbTrailerOwner";
            this.cmbTrailerOwner.Size = new System.Drawing.Size(321, 23);
            this.cmbTrailerOwner.TabIndex = 482;
            this.cmbTrailerOwner.Text = "Percent";
            // The handler is attached after Text is set, so the starting value does not trigger
            // it. Later selection changes made by the user or by code do.
            this.cmbTrailerOwner.SelectedValueChanged += new System.EventHandler(this.cmbTrailerOwner_SelectedValueChanged);
            // 
            // label129
            // 
            this.label129.AutoEllipsis = true;
            this.label129.AutoSize = true;
            this.label129.BackColor = System.Drawing.Color.LightGray;
            this.label129.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label129.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label129.Location = new System.Drawing.Point(49, 375);
            this.label129.Name = "label129";
            this.label129.Size = new System.Drawing.Size(53, 20);
            this.label129.TabIndex = 504;
            this.label129.Text = "Owner:";
            // 
            // lblTrailerActiveInActive
            // 
            this.lblTrailerActiveInActive.AutoEllipsis = true;
            this.lblTrailerActiveInActive.AutoSize = true;
            this.lblTrailerActiveInActive.BackColor = System.Drawing.Color.LightGray;
            this.lblTrailerActiveInActive.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // The status label uses 14-point Heavy type like label126 and starts with the text
            // "Active" until code changes it.
            this.lblTrailerActiveInActive.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
            this.lblTrailerActiveInActive.Location = new System.Drawing.Point(45, 83);
            this.lblTrailerActiveInActive.Name = "lblTrailerActiveInActive";
            this.lblTrailerActiveInActive.Size = new System.Drawing.Size(67, 26);
            this.lblTrailerActiveInActive.TabIndex = 503;
            this.lblTrailerActiveInActive.Text = "Active";
            // 
            // groupBox19
            // 
            this.groupBox19.BackColor = System.Drawing.SystemColors.ActiveCaption;
            // The group holds 13 children laid out as four rows at y=38, 63, 88 and 115. Each row
            // has a caption at x=6, a date box at x=218 and a disabled days-valid box at x=320.
            // label131 at y=14 heads the days column.
            this.groupBox19.Controls.Add(this.label131);
            this.groupBox19.Controls.Add(this.txtTrailerLiabilityInsuranceValid);
            this.groupBox19.Controls.Add(this.txtTrailerInspectionValid);
            this.groupBox19.Controls.Add(this.txtTrailerInsuranceValid);
            this.groupBox19.Controls.Add(this.txtTrailerPlateValid);
            this.groupBox19.Controls.Add(this.mtxtTrailerLiabilityInsuranceExpirationDate);
            this.groupBox19.Controls.Add(this.mtxtTrailerFedInspectionExpirationDate);
            this.groupBox19.Controls.Add(this.label260);
            this.groupBox19.Controls.Add(this.label132);
            this.groupBox19.Controls.Add(this.mtxtTrailerCargoInsuranceExpirationDate);
            this.groupBox19.Controls.Add(this.label133);
            this.groupBox19.Controls.Add(this.mtxtTrailerPlateExpirationDate);
            this.groupBox19.Controls.Add(this.label135);
            this.groupBox19.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox19.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            // The group spans y 551 to 701, below the page's 563-pixel height, so it is reached by
            // scrolling.
            this.groupBox19.Location = new System.Drawing.Point(33, 551);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(421, 150);
            this.groupBox19.TabIndex = 483;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Required Trailer Information";
            // 
            // label131
            // 
            this.label131.AutoSize = true;
            this.label131.BackColor = System.Drawing.Color.LightGray;
            this.label131.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label131.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label131.Location = new System.Drawing.Point(320, 14);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(89, 23);
            this.label131.TabIndex = 435;
            this.label131.Text = "Days Valid:";
            // 
            // txtTrailerLiabilityInsuranceValid
            // 
            this.txtTrailerLiabilityInsuranceValid.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // A disabled TextBox is drawn greyed out and cannot take focus or be edited, so Tab
            // skips it. Its text changes only when code assigns it.
            this.txtTrailerLiabilityInsuranceValid.Enabled = false;
            this.txtTrailerLiabilityInsuranceValid.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTrailerLiabilityInsuranceValid.Location = new System.Drawing.Point(320, 115);
            this.txtTrailerLiabilityInsuranceValid.Name = "txtTrailerLiabilityInsuranceValid";
            this.txtTrailerLiabilityInsuranceValid.Size = new System.Drawing.Size(89, 23);
            // All four days-valid boxes share TabIndex 102. Because they are disabled, Tab skips
            // them whatever their index.
            this.txtTrailerLiabilityInsuranceValid.TabIndex = 102;
            this.txtTrailerLiabilityInsuranceValid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtTrailerInspectionValid
            // 
            this.txtTrailerInspectionValid.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTrailerInspectionValid.Enabled = false;
            this.txtTrailerInspectionValid.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTrailerInspectionValid.Location = new System.Drawing.Point(320, 88);
            this.txtTrailerInspectionValid.Name = "txtTrailerInspectionValid";
            this.txtTrailerInspectionValid.Size = new System.Drawing.Size(89, 23);
            this.txtTrailerInspectionValid.TabIndex = 102;
            this.txtTrailerInspectionValid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtTrailerInsuranceValid
            // 
            this.txtTrailerInsuranceValid.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTrailerInsuranceValid.Enabled = false;
            this.txtTrailerInsuranceValid.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTrailerInsuranceValid.Location = new System.Drawing.Point(320, 63);
            this.txtTrailerInsuranceValid.Name = "txtTrailerInsuranceValid";
            this.txtTrailerInsuranceValid.Size = new System.Drawing.Size(89, 23);
            this.txtTrailerInsuranceValid.TabIndex = 102;
            this.txtTrailerInsuranceValid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtTrailerPlateValid
            // 
            this.txtTrailerPlateValid.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTrailerPlateValid.Enabled = false;
            this.txtTrailerPlateValid.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTrailerPlateValid.Location = new System.Drawing.Point(320, 38);
            this.txtTrailerPlateValid.Name = "txtTrailerPlateValid";
            this.txtTrailerPlateValid.Size = new System.Drawing.Size(89, 23);
            this.txtTrailerPlateValid.TabIndex = 102;
            this.txtTrailerPlateValid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // mtxtTrailerLiabilityInsuranceExpirationDate
            // 
            this.mtxtTrailerLiabilityInsuranceExpirationDate.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // The date column spans 218 to 314 (218 + 96), leaving six pixels before the
            // days-valid boxes at 320.
            this.mtxtTrailerLiabilityInsuranceExpirationDate.Location = new System.Drawing.Point(218, 115);
            this.mtxtTrailerLiabilityInsuranceExpirationDate.Mask = "00/00/0000";
            this.mtxtTrailerLiabilityInsuranceExpirationDate.Name = "mtxtTrailerLiabilityInsuranceExpirationDate";
            this.mtxtTrailerLiabilityInsuranceExpirationDate.Size = new System.Drawing.Size(96, 23);
            // This box and the fed-inspection box both have TabIndex 14, so TabIndex alone does
            // not decide which one Tab reaches first.
            this.mtxtTrailerLiabilityInsuranceExpirationDate.TabIndex = 14;
            this.mtxtTrailerLiabilityInsuranceExpirationDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtxtTrailerLiabilityInsuranceExpirationDate.ValidatingType = typeof(System.DateTime);
            // Each expiration-date box has its own Leave handler, which runs when focus moves off
            // that box.
            this.mtxtTrailerLiabilityInsuranceExpirationDate.Leave += new System.EventHandler(this.mtxtTrailerLiabilityInsuranceExpirationDate_Leave);
            // 
            // mtxtTrailerFedInspectionExpirationDate
            // 
            this.mtxtTrailerFedInspectionExpirationDate.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.mtxtTrailerFedInspectionExpirationDate.Location = new System.Drawing.Point(218, 88);
            this.mtxtTrailerFedInspectionExpirationDate.Mask = "00/00/0000";
            this.mtxtTrailerFedInspectionExpirationDate.Name = "mtxtTrailerFedInspectionExpirationDate";
            this.mtxtTrailerFedInspectionExpirationDate.Size = new System.Drawing.Size(96, 23);
            this.mtxtTrailerFedInspectionExpirationDate.TabIndex = 14;
            this.mtxtTrailerFedInspectionExpirationDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtxtTrailerFedInspectionExpirationDate.ValidatingType = typeof(System.DateTime);
            this.mtxtTrailerFedInspectionExpirationDate.Leave += new System.EventHandler(this.mtxtTrailerFedInspectionExpirationDate_Leave);
            // 
            // label260
            // 
            this.label260.AutoEllipsis = true;
            this.label260.AutoSize = true;
            this.label260.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label260.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label260.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // At 205 wide, this caption ends at 211, before the date column at 218.
            this.label260.Location = new System.Drawing.Point(6, 117);
            this.label260.Name = "label260";
            this.label260.Size = new System.Drawing.Size(205, 20);
            this.label260.TabIndex = 96;
            this.label260.Text = "Liability Insurance Expiry Date:";
            // 
            // label132
            // 
            this.label132.AutoEllipsis = true;
            this.label132.AutoSize = true;
            this.label132.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label132.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label132.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label132.Location = new System.Drawing.Point(6, 90);
            this.label132.Name = "label132";
            this.label132.Size = new System.Drawing.Size(213, 20);
            this.label132.TabIndex = 96;
            this.label132.Text = "Fed. Inspection Expiration Date:";
            // 
            // mtxtTrailerCargoInsuranceExpirationDate
            // 
            this.mtxtTrailerCargoInsuranceExpirationDate.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.mtxtTrailerCargoInsuranceExpirationDate.Location = new System.Drawing.Point(218, 63);
            this.mtxtTrailerCargoInsuranceExpirationDate.Mask = "00/00/0000";
            this.mtxtTrailerCargoInsuranceExpirationDate.Name = "mtxtTrailerCargoInsuranceExpirationDate";
            this.mtxtTrailerCargoInsuranceExpirationDate.Size = new System.Drawing.Size(96, 23);
            this.mtxtTrailerCargoInsuranceExpirationDate.TabIndex = 13;
            this.mtxtTrailerCargoInsuranceExpirationDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtxtTrailerCargoInsuranceExpirationDate.ValidatingType = typeof(System.DateTime);
            this.mtxtTrailerCargoInsuranceExpirationDate.Leave += new System.EventHandler(this.mtxtTrailerCargoInsuranceExpirationDate_Leave);
            // 
            // label133
            // 
            this.label133.AutoEllipsis = true;
            this.label133.AutoSize = true;
            this.label133.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label133.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label133.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label133.Location = new System.Drawing.Point(6, 65);
            this.label133.Name = "label133";
            this.label133.Size = new System.Drawing.Size(220, 20);
            this.label133.TabIndex = 94;
            this.label133.Text = "Cargo Insurance Expiration Date:";
            // 
            // mtxtTrailerPlateExpirationDate
            // 
            this.mtxtTrailerPlateExpirationDate.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // The registration row is the top row. TabIndex runs 12 here, 13 for cargo insurance
            // and 14 for the last two rows, so Tab moves down the date column.
            this.mtxtTrailerPlateExpirationDate.Location = new System.Drawing.Point(218, 38);
            this.mtxtTrailerPlateExpirationDate.Mask = "00/00/0000";
            this.mtxtTrailerPlateExpirationDate.Name = "mtxtTrailerPlateExpirationDate";
            this.mtxtTrailerPlateExpirationDate.Size = new System.Drawing.Size(96, 23);
            this.mtxtTrailerPlateExpirationDate.TabIndex = 12;
            this.mtxtTrailerPlateExpirationDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtxtTrailerPlateExpirationDate.ValidatingType = typeof(System.DateTime);
            // Like the other date boxes, this one runs its Leave handler when focus leaves, after
            // the DateTime validating type has been set.
            this.mtxtTrailerPlateExpirationDate.Leave += new System.EventHandler(this.mtxtTrailerPlateExpirationDate_Leave);
            // 
            // label135
            // 
            this.label135.AutoEllipsis = true;
            this.label135.AutoSize = true;
            this.label135.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label135.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label135.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label135.Location = new System.Drawing.Point(6, 40);
            this.label135.Name = "label135";
            this.label135.Size = new System.Drawing.Size(194, 20);
            this.label135.TabIndex = 92;
            this.label135.Text = "Registration Expiration Date:";
            // 
            // groupBox20
            // 
            this.groupBox20.BackColor = System.Drawing.Color.Silver;
            this.groupBox20.Controls.Add(this.comboBox3);
            this.groupBox20.Controls.Add(this.button4);
            this.groupBox20.Controls.Add(this.label140);
            this.groupBox20.Controls.Add(this.textBox13);
            this.groupBox20.Controls.Add(this.label143);
            this.groupBox20.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox20.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.groupBox20.Location = new System.Drawing.Point(604, 310);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(420, 122);
            this.groupBox20.TabIndex = 502;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "ELD Information";
            // Hiding a container hides all its children, so none of the controls in this group
            // show until code makes the group visible.
            this.groupBox20.Visible = false;
            // 
            // comboBox3
            // 
            this.comboBox3.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F);
            this.comboBox3.FormattingEnabled = true;
            // The list has a single entry, and the starting Text below matches it.
            this.comboBox3.Items.AddRange(new object[] {
            "KeepTruckin"});
            this.comboBox3.Location = new System.Drawing.Point(145, 58);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(122, 29);
            this.comboBox3.TabIndex = 461;
            this.comboBox3.Text = "KeepTruckin";
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4.Location = new System.Drawing.Point(145, 85);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(122, 29);
            this.button4.TabIndex = 447;
            // The Save caption sits on a 122 by 29 button in the group's lower row, at x=145, the
            // same left edge as textBox13 and comboBox3.
            this.button4.Text = "Save";
            this.button4.UseVisualStyleBackColor = false;
            // 
            // label140
            // 
            this.label140.AutoSize = true;
            this.label140.BackColor = System.Drawing.Color.LightGray;
            this.label140.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label140.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.label140.Location = new System.Drawing.Point(10, 61);
            this.label140.Name = "label140";
            this.label140.Size = new System.Drawing.Size(93, 20);
            this.label140.TabIndex = 405;
            this.label140.Text = "ELD Provider:";
            // 
            // textBox13
            // 
            this.textBox13.BackColor = System.Drawing.Color.White;
            this.textBox13.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox13.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.textBox13.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // The ELD ID box spans 145 to 267, matching comboBox3's width, and sits on the y=33
            // row beside label143 at y=35.
            this.textBox13.Location = new System.Drawing.Point(145, 33);
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new System.Drawing.Size(122, 23);
            this.textBox13.TabIndex = 402;
            this.textBox13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label143
            // 
            this.label143.AutoSize = true;
            this.label143.BackColor = System.Drawing.Color.LightGray;
            this.label143.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label143.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.label143.Location = new System.Drawing.Point(10, 35);
            this.label143.Name = "label143";
            this.label143.Size = new System.Drawing.Size(63, 20);
            this.label143.TabIndex = 403;
            this.label143.Text = "ELD ID#:";
            // 
            // groupBox22
            // 
            this.groupBox22.BackColor = System.Drawing.Color.Silver;
            this.groupBox22.Controls.Add(this.button13);
            this.groupBox22.Controls.Add(this.webBrowser7);
            this.groupBox22.Controls.Add(this.webBrowser8);
            this.groupBox22.Controls.Add(this.textBox14);
            this.groupBox22.Controls.Add(this.label144);
            this.groupBox22.Controls.Add(this.label145);
            this.groupBox22.Controls.Add(this.label146);
            this.groupBox22.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox22.Location = new System.Drawing.Point(1087, 321);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(341, 158);
            this.groupBox22.TabIndex = 501;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "Driver App Setup";
            this.groupBox22.Visible = false;
            // 
            // button13
            // 
            this.button13.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.button13.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button13.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button13.Location = new System.Drawing.Point(130, 31);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(195, 36);
            this.button13.TabIndex = 446;
            this.button13.Text = "Click Here For App Setup";
            this.button13.UseVisualStyleBackColor = false;
            // 
            // webBrowser7
            // 
            this.webBrowser7.Location = new System.Drawing.Point(163, 54);
            // MinimumSize keeps layout from shrinking the control below 20 by 20 pixels.
            this.webBrowser7.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser7.Name = "webBrowser7";
            this.webBrowser7.Size = new System.Drawing.Size(164, 44);
            this.webBrowser7.TabIndex = 448;
            this.webBrowser7.Visible = false;
            // 
            // webBrowser8
            // 
            this.webBrowser8.Location = new System.Drawing.Point(2, 39);
            this.webBrowser8.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser8.Name = "webBrowser8";
            this.webBrowser8.Size = new System.Drawing.Size(164, 44);
            this.webBrowser8.TabIndex = 447;
            this.webBrowser8.Visible = false;
            // 
            // textBox14
            // 
            this.textBox14.BackColor = System.Drawing.Color.White;
            // This box sets no CharacterCasing, so typed text keeps its case, unlike the
            // upper-cased truck and trailer fields.
            this.textBox14.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.textBox14.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // The password box spans 129 to 324 at y=103, one pixel left of button13's x of 130,
            // with label145 captioning it at x=5.
            this.textBox14.Location = new System.Drawing.Point(129, 103);
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new System.Drawing.Size(195, 23);
            this.textBox14.TabIndex = 433;
            this.textBox14.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label144
            // 
            this.label144.AutoSize = true;
            this.label144.BackColor = System.Drawing.Color.LightGray;
            this.label144.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label144.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label144.Location = new System.Drawing.Point(5, 134);
            this.label144.Name = "label144";
            this.label144.Size = new System.Drawing.Size(311, 18);
            this.label144.TabIndex = 445;
            // This is a hint text for the password box above it. It is shown only when the group
            // is made visible.
            this.label144.Text = "Double Click password to send a login info email message";
            // 
            // label145
            // 
            this.label145.AutoSize = true;
            this.label145.BackColor = System.Drawing.Color.LightGray;
            this.label145.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label145.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label145.Location = new System.Drawing.Point(5, 104);
            this.label145.Name = "label145";
            this.label145.Size = new System.Drawing.Size(119, 23);
            this.label145.TabIndex = 434;
            this.label145.Text = "App Password:";
            // 
            // label146
            // 
            this.label146.AutoSize = true;
            this.label146.BackColor = System.Drawing.Color.LightGray;
            this.label146.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label146.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label146.Location = new System.Drawing.Point(5, 82);
            this.label146.Name = "label146";
            this.label146.Size = new System.Drawing.Size(65, 20);
            this.label146.TabIndex = 435;
            // The caption is placed at (5, 82), between button13 and the password row, and its
            // text is whatever code later assigns to it.
            this.label146.Text = "label146";
            // 
            // groupBox23
            // 
            this.groupBox23.BackColor = System.Drawing.Color.Silver;
            this.groupBox23.Controls.Add(this.textBox15);
            this.groupBox23.Controls.Add(this.label147);
            this.groupBox23.Controls.Add(this.button14);
            this.groupBox23.Controls.Add(this.textBox16);
            this.groupBox23.Controls.Add(this.label148);
            this.groupBox23.Controls.Add(this.label149);
            this.groupBox23.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox23.Location = new System.Drawing.Point(1087, 163);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(341, 149);
            this.groupBox23.TabIndex = 500;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "Driver Contract/Lease";
            this.groupBox23.Visible = false;
            // 
            // textBox15
            // 
            this.textBox15.BackColor = System.Drawing.Color.White;
            this.textBox15.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.textBox15.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // The trailer-number box sits at (130, 90). Its caption label147 is four pixels lower
            // at y=94, not the two-pixel offset used elsewhere.
            this.textBox15.Location = new System.Drawing.Point(130, 90);
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new System.Drawing.Size(195, 23);
            this.textBox15.TabIndex = 447;
            this.textBox15.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label147
            // 
            this.label147.AutoSize = true;
            this.label147.BackColor = System.Drawing.Color.LightGray;
            this.label147.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label147.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.label147.Location = new System.Drawing.Point(6, 94);
            this.label147.Name = "label147";
            this.label147.Size = new System.Drawing.Size(107, 20);
            this.label147.TabIndex = 448;
            this.label147.Text = "Trailer Number:";
            // 
            // button14
            // 
            this.button14.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.button14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button14.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The send button sits at the top of the group at (130, 22), with the same left edge
            // as textBox15 below it.
            this.button14.Location = new System.Drawing.Point(130, 22);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(195, 36);
            this.button14.TabIndex = 446;
            this.button14.Text = "Click To Send Contract";
            this.button14.UseVisualStyleBackColor = false;
            // 
            // textBox16
            // 
            this.textBox16.BackColor = System.Drawing.Color.White;
            // The PanEast cursor shows when the pointer is over this box, as on textBox14 and
            // textBox15.
            this.textBox16.Cursor = System.Windows.Forms.Cursors.PanEast;
        }

    }
}
