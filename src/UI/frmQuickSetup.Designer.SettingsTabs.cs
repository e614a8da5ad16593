/*
 * Builds the fixed layout for two regions of the quick-setup form. The first is a block of company
 * profile entry fields with its contact, additional-email and carrier-date group boxes. The second
 * is the Settings tab, whose nested tab control holds base settings, user password administration
 * and email settings pages. The single method assigns fonts, pixel positions, sizes, tab indices
 * and captions, and nests children into group boxes, a panel and tab pages through Controls.Add.
 * It also subscribes click, leave, selection-change and grid-cell events to handlers on the same
 * form. It computes nothing; it only configures control instances that must already exist, and it
 * reads one long text from the form's resources.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ELNEBEX.UI
{
    public partial class frmQuickSetup
    {
        /// <summary>
        /// Runs as a straight sequence of property assignments with no branching, so its
        /// precondition is that every field it dereferences already holds an instance. A null field
        /// makes the first assignment to it throw NullReferenceException and abandons the rest of
        /// the layout. Locations are in pixels relative to each control's own parent. The order in
        /// which a child is configured and the order in which it is added to its container are
        /// therefore independent, except that Controls.Add order sets z-order among siblings.
        /// </summary>
        private void InitializeSettingsTabs()
        {
            // Resolves resources stored under the frmQuickSetup type name. In this method it is
            // read once, for richTextBox7's text, and goes out of scope when the method returns.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQuickSetup));
            // label221 gets the same 34x20 size and Zip caption as label232, the first address
            // row's Zip label. Its tab index 515 continues the 511 to 514 run used by the other
            // caption labels in this block.
            this.label221.Name = "label221";
            this.label221.Size = new System.Drawing.Size(34, 20);
            this.label221.TabIndex = 515;
            this.label221.Text = "Zip:";
            // 
            // txtCompanyState2
            // 
            this.txtCompanyState2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // Typed letters become upper case through the Upper casing set above. The box is 31
            // pixels wide with centered text, the same geometry as txtCompanyState1, so both
            // address rows show their State values in the same narrow column at x 327.
            this.txtCompanyState2.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Sits one pixel right of its caption: label228 starts at x 279 and is 47 wide, ending
            // at 326, so the box starts at 327. If the caption moves or its text gets wider, this
            // x has to move with it to keep the pair from overlapping.
            this.txtCompanyState2.Location = new System.Drawing.Point(327, 227);
            this.txtCompanyState2.Name = "txtCompanyState2";
            this.txtCompanyState2.Size = new System.Drawing.Size(31, 23);
            this.txtCompanyState2.TabIndex = 486;
            this.txtCompanyState2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label228
            // 
            this.label228.AutoEllipsis = true;
            // Every field caption in this block follows the same pattern: AutoSize on, light gray
            // fill and a single-line border. With AutoSize on, the label resizes itself to fit its
            // text and font, so the Size assigned a few lines later records the measured result
            // rather than fixing the width. Editing the caption text changes the real width.
            this.label228.AutoSize = true;
            this.label228.BackColor = System.Drawing.Color.LightGray;
            this.label228.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label228.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Captions sit two pixels lower than their boxes, y 229 against 227, which roughly
            // centers a 20-pixel label beside a 23-pixel text box. Most caption and box pairs in
            // this block keep the same +2 offset.
            this.label228.Location = new System.Drawing.Point(279, 229);
            this.label228.Name = "label228";
            this.label228.Size = new System.Drawing.Size(47, 20);
            this.label228.TabIndex = 514;
            this.label228.Text = "State:";
            // 
            // txtCompanyCity2
            // 
            this.txtCompanyCity2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // Upper casing applies to the city as well. The box runs from x 117 to 278 (117 +
            // 161), leaving a one-pixel gap before the State caption at 279. The first city row
            // starts one pixel further right at 118 and so ends exactly at 279.
            this.txtCompanyCity2.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCompanyCity2.Location = new System.Drawing.Point(117, 227);
            this.txtCompanyCity2.Name = "txtCompanyCity2";
            this.txtCompanyCity2.Size = new System.Drawing.Size(161, 23);
            this.txtCompanyCity2.TabIndex = 485;
            // 
            // label229
            // 
            this.label229.AutoEllipsis = true;
            this.label229.AutoSize = true;
            this.label229.BackColor = System.Drawing.Color.LightGray;
            this.label229.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label229.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label229.Location = new System.Drawing.Point(30, 229);
            this.label229.Name = "label229";
            this.label229.Size = new System.Drawing.Size(38, 20);
            this.label229.TabIndex = 513;
            this.label229.Text = "City:";
            // 
            // txtCompanyAddress2
            // 
            this.txtCompanyAddress2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // The second address line forces upper case like the first. Its x of 117 and width 331
            // put its right edge at 448, the right edge shared by the name, DBA, Address1, Zip,
            // Phone2 and email boxes in this block, so widening any one of them breaks the aligned
            // column.
            this.txtCompanyAddress2.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCompanyAddress2.Location = new System.Drawing.Point(117, 202);
            this.txtCompanyAddress2.Name = "txtCompanyAddress2";
            this.txtCompanyAddress2.Size = new System.Drawing.Size(331, 23);
            // Tab indices 484, 485 and 486 carry focus through Address2, City2 and State2 in
            // left-to-right order after the first address row's 480 to 483.
            this.txtCompanyAddress2.TabIndex = 484;
            // 
            // label231
            // 
            this.label231.AutoEllipsis = true;
            this.label231.AutoSize = true;
            this.label231.BackColor = System.Drawing.Color.LightGray;
            this.label231.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label231.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label231.Location = new System.Drawing.Point(29, 204);
            this.label231.Name = "label231";
            this.label231.Size = new System.Drawing.Size(73, 20);
            this.label231.TabIndex = 512;
            this.label231.Text = "Address2:";
            // 
            // txtCompanyZip1
            // 
            this.txtCompanyZip1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCompanyZip1.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Zip sits at the right end of the first city row. Its right edge, 396 + 52 = 448,
            // aligns with the other boxes, and its caption label232 ends at 360 + 34 = 394, two
            // pixels before the box.
            this.txtCompanyZip1.Location = new System.Drawing.Point(396, 169);
            this.txtCompanyZip1.Name = "txtCompanyZip1";
            this.txtCompanyZip1.Size = new System.Drawing.Size(52, 23);
            this.txtCompanyZip1.TabIndex = 483;
            this.txtCompanyZip1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label232
            // 
            this.label232.AutoEllipsis = true;
            this.label232.AutoSize = true;
            this.label232.BackColor = System.Drawing.Color.LightGray;
            this.label232.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label232.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label232.Location = new System.Drawing.Point(360, 171);
            this.label232.Name = "label232";
            this.label232.Size = new System.Drawing.Size(34, 20);
            this.label232.TabIndex = 511;
            this.label232.Text = "Zip:";
            // 
            // label233
            // 
            this.label233.AutoEllipsis = true;
            this.label233.AutoSize = true;
            this.label233.BackColor = System.Drawing.Color.LightGray;
            this.label233.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // Uses the heavier 14-point heading face instead of the 10-point field face, matching
            // label274 and txtCompanyMC on the same y 57 line. The 26-pixel height follows from
            // the larger font under AutoSize.
            this.label233.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
            this.label233.Location = new System.Drawing.Point(29, 57);
            this.label233.Name = "label233";
            this.label233.Size = new System.Drawing.Size(67, 26);
            this.label233.TabIndex = 510;
            this.label233.Text = "Active";
            // Hidden from the start. A hidden control neither paints nor takes mouse input until
            // Visible is set to true.
            this.label233.Visible = false;
            // 
            // groupBox27
            // 
            this.groupBox27.BackColor = System.Drawing.SystemColors.ActiveCaption;
            // The group box becomes the parent of the eight controls added here, so their Location
            // values below are measured from the group's top-left corner rather than the form's.
            // Controls.Add order also fixes z-order: the first child added is frontmost when
            // children overlap.
            this.groupBox27.Controls.Add(this.label234);
            this.groupBox27.Controls.Add(this.txtCompanyContactEmail);
            this.groupBox27.Controls.Add(this.txtCompanyContactPhone);
            this.groupBox27.Controls.Add(this.label235);
            this.groupBox27.Controls.Add(this.label237);
            this.groupBox27.Controls.Add(this.txtCompanyContactName);
            this.groupBox27.Controls.Add(this.txtCompanyContactTitle);
            this.groupBox27.Controls.Add(this.label238);
            this.groupBox27.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox27.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            // Placed at (29, 345) and 421 wide, its right edge at 450 lines up closely with the
            // 448 edge of the company boxes above. It starts 13 pixels below the Email2 row, which
            // ends at 309 + 23 = 332.
            this.groupBox27.Location = new System.Drawing.Point(29, 345);
            this.groupBox27.Name = "groupBox27";
            this.groupBox27.Size = new System.Drawing.Size(421, 122);
            this.groupBox27.TabIndex = 492;
            // A group box with TabStop off does not take focus itself; Tab moves straight to its
            // children in their TabIndex order.
            this.groupBox27.TabStop = false;
            this.groupBox27.Text = "Contact Person Or Representative Information";
            // 
            // label234
            // 
            this.label234.AutoEllipsis = true;
            this.label234.AutoSize = true;
            this.label234.BackColor = System.Drawing.Color.LightGray;
            this.label234.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label234.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label234.Location = new System.Drawing.Point(13, 89);
            this.label234.Name = "label234";
            this.label234.Size = new System.Drawing.Size(50, 20);
            this.label234.TabIndex = 499;
            this.label234.Text = "Email:";
            // 
            // txtCompanyContactEmail
            // 
            this.txtCompanyContactEmail.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The email fields here and elsewhere in the block leave CharacterCasing at its
            // default, so addresses keep the case the user types. The name, title and phone boxes
            // in this group force upper case instead.
            this.txtCompanyContactEmail.Location = new System.Drawing.Point(87, 87);
            this.txtCompanyContactEmail.Name = "txtCompanyContactEmail";
            this.txtCompanyContactEmail.Size = new System.Drawing.Size(322, 23);
            // Inside groupBox27 the tab sequence is Name 16, Title 17, Phone 18, Email 19. This
            // follows the visual order: name on the top row, title then phone on the middle row,
            // email on the bottom.
            this.txtCompanyContactEmail.TabIndex = 19;
            // 
            // txtCompanyContactPhone
            // 
            this.txtCompanyContactPhone.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCompanyContactPhone.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The phone box fills the right half of the middle row. Its caption label237 spans 245
            // to 298, and the box runs from 301 to 409, the same right edge as the name and email
            // boxes (87 + 322 = 409), leaving 12 pixels of margin inside the 421-wide group.
            this.txtCompanyContactPhone.Location = new System.Drawing.Point(301, 61);
            this.txtCompanyContactPhone.Name = "txtCompanyContactPhone";
            this.txtCompanyContactPhone.Size = new System.Drawing.Size(108, 23);
            this.txtCompanyContactPhone.TabIndex = 18;
            this.txtCompanyContactPhone.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label235
            // 
            this.label235.AutoEllipsis = true;
            this.label235.AutoSize = true;
            this.label235.BackColor = System.Drawing.Color.LightGray;
            this.label235.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label235.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label235.Location = new System.Drawing.Point(13, 37);
            this.label235.Name = "label235";
            this.label235.Size = new System.Drawing.Size(50, 20);
            this.label235.TabIndex = 493;
            this.label235.Text = "Name:";
            // 
            // label237
            // 
            this.label237.AutoEllipsis = true;
            this.label237.AutoSize = true;
            this.label237.BackColor = System.Drawing.Color.LightGray;
            this.label237.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label237.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label237.Location = new System.Drawing.Point(245, 63);
            this.label237.Name = "label237";
            this.label237.Size = new System.Drawing.Size(53, 20);
            this.label237.TabIndex = 497;
            this.label237.Text = "Phone:";
            // 
            // txtCompanyContactName
            // 
            this.txtCompanyContactName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCompanyContactName.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCompanyContactName.Location = new System.Drawing.Point(87, 35);
            this.txtCompanyContactName.Name = "txtCompanyContactName";
            this.txtCompanyContactName.Size = new System.Drawing.Size(322, 23);
            this.txtCompanyContactName.TabIndex = 16;
            // 
            // txtCompanyContactTitle
            // 
            this.txtCompanyContactTitle.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCompanyContactTitle.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The title box spans 87 to 236 (87 + 149), nine pixels short of the Phone caption at
            // 245, so the title and phone fields share one row.
            this.txtCompanyContactTitle.Location = new System.Drawing.Point(87, 61);
            this.txtCompanyContactTitle.Name = "txtCompanyContactTitle";
            this.txtCompanyContactTitle.Size = new System.Drawing.Size(149, 23);
            this.txtCompanyContactTitle.TabIndex = 17;
            this.txtCompanyContactTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label238
            // 
            this.label238.AutoEllipsis = true;
            this.label238.AutoSize = true;
            this.label238.BackColor = System.Drawing.Color.LightGray;
            this.label238.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label238.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label238.Location = new System.Drawing.Point(13, 63);
            this.label238.Name = "label238";
            this.label238.Size = new System.Drawing.Size(41, 20);
            this.label238.TabIndex = 495;
            this.label238.Text = "Title:";
            // 
            // groupBox28
            // 
            this.groupBox28.BackColor = System.Drawing.SystemColors.ActiveCaption;
            // Owns the website box, its caption and the additional-emails grid. As with the other
            // group boxes, the child coordinates below are relative to this group.
            this.groupBox28.Controls.Add(this.txtCompanyWebsite);
            this.groupBox28.Controls.Add(this.label239);
            this.groupBox28.Controls.Add(this.dgvCompanyAdditionalEmails);
            // Popup here, where groupBox27 and groupBox31 use Flat, is the only style difference
            // among the three ActiveCaption-colored group boxes in this block.
            this.groupBox28.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox28.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.groupBox28.Location = new System.Drawing.Point(1006, 345);
            this.groupBox28.Name = "groupBox28";
            this.groupBox28.Size = new System.Drawing.Size(420, 275);
            this.groupBox28.TabIndex = 494;
            this.groupBox28.TabStop = false;
            // In a group box caption an ampersand marks a mnemonic, so the doubled && is needed to
            // display a single & character. A lone & would underline the following character
            // instead of showing.
            this.groupBox28.Text = "Additional Email Addresses && Website";
            // 
            // txtCompanyWebsite
            // 
            this.txtCompanyWebsite.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The website row sits below the grid. The grid occupies y 33 to 231 (33 + 198) and
            // this box starts at 239. The box spans 91 to 411, one pixel short of the grid's right
            // edge at 412, inside a 420-wide group.
            this.txtCompanyWebsite.Location = new System.Drawing.Point(91, 239);
            this.txtCompanyWebsite.Name = "txtCompanyWebsite";
            this.txtCompanyWebsite.Size = new System.Drawing.Size(320, 23);
            this.txtCompanyWebsite.TabIndex = 33;
            this.txtCompanyWebsite.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label239
            // 
            this.label239.AutoEllipsis = true;
            this.label239.AutoSize = true;
            this.label239.BackColor = System.Drawing.Color.LightGray;
            this.label239.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label239.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label239.Location = new System.Drawing.Point(7, 241);
            this.label239.Name = "label239";
            this.label239.Size = new System.Drawing.Size(64, 20);
            this.label239.TabIndex = 87;
            this.label239.Text = "Website:";
            // 
            // dgvCompanyAdditionalEmails
            // 
            this.dgvCompanyAdditionalEmails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // With the AutoSize header height mode set above, the column header row grows or
            // shrinks to fit the header text, and the user cannot drag its height. The grid spans
            // x 10 to 412 inside the 420-wide group.
            this.dgvCompanyAdditionalEmails.Location = new System.Drawing.Point(10, 33);
            this.dgvCompanyAdditionalEmails.Name = "dgvCompanyAdditionalEmails";
            this.dgvCompanyAdditionalEmails.Size = new System.Drawing.Size(402, 198);
            this.dgvCompanyAdditionalEmails.TabIndex = 32;
            // 
            // groupBox30
            // 
            this.groupBox30.BackColor = System.Drawing.Color.Silver;
            // Seven children go into this group. Because the group itself is hidden a few lines
            // below, all of them stay invisible whatever their own Visible settings are.
            this.groupBox30.Controls.Add(this.button15);
            this.groupBox30.Controls.Add(this.webBrowser9);
            this.groupBox30.Controls.Add(this.webBrowser10);
            this.groupBox30.Controls.Add(this.textBox44);
            this.groupBox30.Controls.Add(this.label268);
            this.groupBox30.Controls.Add(this.label269);
            this.groupBox30.Controls.Add(this.label271);
            // The silver fill and the 12-point regular face set this group apart from the
            // ActiveCaption-colored company groups.
            this.groupBox30.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox30.Location = new System.Drawing.Point(703, 57);
            this.groupBox30.Name = "groupBox30";
            this.groupBox30.Size = new System.Drawing.Size(341, 158);
            this.groupBox30.TabIndex = 509;
            this.groupBox30.TabStop = false;
            this.groupBox30.Text = "Driver App Setup";
            // A hidden parent hides its whole subtree. button15, textBox44 and the captions inside
            // report Visible false while the group is hidden, even though only the two browsers
            // set it themselves.
            this.groupBox30.Visible = false;
            // 
            // button15
            // 
            this.button15.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            // Popup buttons draw flat until the pointer moves over them, then show a raised
            // border.
            this.button15.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button15.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button15.Location = new System.Drawing.Point(130, 31);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(195, 36);
            this.button15.TabIndex = 446;
            this.button15.Text = "Click Here For App Setup";
            // Turning off the visual-style background is what lets the BackColor set above
            // actually paint; left true, the themed button face would cover it. Every colored
            // button in this method uses the same pairing.
            this.button15.UseVisualStyleBackColor = false;
            // 
            // webBrowser9
            // 
            this.webBrowser9.Location = new System.Drawing.Point(163, 54);
            // A MinimumSize of 20 by 20 stops layout or code from shrinking the browser below that
            // size.
            this.webBrowser9.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser9.Name = "webBrowser9";
            this.webBrowser9.Size = new System.Drawing.Size(164, 44);
            this.webBrowser9.TabIndex = 448;
            // Hidden on its own as well as by its group, so making the group visible does not
            // reveal this browser.
            this.webBrowser9.Visible = false;
            // 
            // webBrowser10
            // 
            this.webBrowser10.Location = new System.Drawing.Point(2, 39);
            this.webBrowser10.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser10.Name = "webBrowser10";
            this.webBrowser10.Size = new System.Drawing.Size(164, 44);
            this.webBrowser10.TabIndex = 447;
            this.webBrowser10.Visible = false;
            // 
            // textBox44
            // 
            this.textBox44.BackColor = System.Drawing.Color.White;
            // The pointer over this box shows the pan-east arrow cursor instead of the usual text
            // I-beam. The same cursor is set on the user-administration text boxes further down.
            this.textBox44.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.textBox44.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.textBox44.Location = new System.Drawing.Point(129, 103);
            this.textBox44.Name = "textBox44";
            this.textBox44.Size = new System.Drawing.Size(195, 23);
            this.textBox44.TabIndex = 433;
            this.textBox44.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label268
            // 
            this.label268.AutoSize = true;
            this.label268.BackColor = System.Drawing.Color.LightGray;
            // A three-dimensional sunken border and a 9-point italic face set this hint apart from
            // the single-border field captions.
            this.label268.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label268.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label268.Location = new System.Drawing.Point(5, 134);
            this.label268.Name = "label268";
            this.label268.Size = new System.Drawing.Size(311, 18);
            this.label268.TabIndex = 445;
            this.label268.Text = "Double Click password to send a login info email message";
            // 
            // label269
            // 
            this.label269.AutoSize = true;
            this.label269.BackColor = System.Drawing.Color.LightGray;
            this.label269.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label269.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The App Password caption spans 5 to 124 (5 + 119), and textBox44 starts at 129 on
            // nearly the same line, y 103 against 104.
            this.label269.Location = new System.Drawing.Point(5, 104);
            this.label269.Name = "label269";
            this.label269.Size = new System.Drawing.Size(119, 23);
            this.label269.TabIndex = 434;
            this.label269.Text = "App Password:";
            // 
            // label271
            // 
            this.label271.AutoSize = true;
            this.label271.BackColor = System.Drawing.Color.LightGray;
            this.label271.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label271.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label271.Location = new System.Drawing.Point(5, 82);
            this.label271.Name = "label271";
            this.label271.Size = new System.Drawing.Size(65, 20);
            this.label271.TabIndex = 435;
            this.label271.Text = "label271";
            // 
            // groupBox31
            // 
            this.groupBox31.BackColor = System.Drawing.SystemColors.ActiveCaption;
            // The start and last date boxes and their captions become children of this group, laid
            // out on one row at y 33 to 34.
            this.groupBox31.Controls.Add(this.mtxtCompanyLast);
            this.groupBox31.Controls.Add(this.label272);
            this.groupBox31.Controls.Add(this.mtxtCompanyStart);
            this.groupBox31.Controls.Add(this.label273);
            this.groupBox31.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox31.Font = new System.Drawing.Font("Franklin Gothic Heavy", 11F);
            this.groupBox31.Location = new System.Drawing.Point(1063, 57);
            this.groupBox31.Name = "groupBox31";
            this.groupBox31.Size = new System.Drawing.Size(365, 74);
            this.groupBox31.TabIndex = 495;
            this.groupBox31.TabStop = false;
            this.groupBox31.Text = "With Carrier From Start Date To Last Date";
            // 
            // mtxtCompanyLast
            // 
            this.mtxtCompanyLast.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.mtxtCompanyLast.Location = new System.Drawing.Point(263, 33);
            // The mask 00/00/0000 means eight required digit positions with the two slashes as
            // fixed literals. The user types only digits, the caret skips over the slashes, and
            // letters or other non-digit keys are rejected at each 0 position.
            this.mtxtCompanyLast.Mask = "00/00/0000";
            this.mtxtCompanyLast.Name = "mtxtCompanyLast";
            this.mtxtCompanyLast.Size = new System.Drawing.Size(96, 23);
            this.mtxtCompanyLast.TabIndex = 36;
            this.mtxtCompanyLast.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Setting ValidatingType to DateTime makes the masked box try to parse its text as a
            // DateTime when it validates, using the current culture, and report the outcome
            // through its TypeValidationCompleted event. For example, a first pair of 13 cannot
            // parse under a month-first culture.
            this.mtxtCompanyLast.ValidatingType = typeof(System.DateTime);
            // 
            // label272
            // 
            this.label272.AutoEllipsis = true;
            this.label272.AutoSize = true;
            // Captions in this group use LightSteelBlue, where the other field captions in the
            // block use LightGray.
            this.label272.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label272.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label272.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label272.Location = new System.Drawing.Point(187, 34);
            this.label272.Name = "label272";
            this.label272.Size = new System.Drawing.Size(74, 20);
            this.label272.TabIndex = 94;
            this.label272.Text = "Last Date:";
            // 
            // mtxtCompanyStart
            // 
            this.mtxtCompanyStart.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.mtxtCompanyStart.Location = new System.Drawing.Point(86, 33);
            this.mtxtCompanyStart.Mask = "00/00/0000";
            this.mtxtCompanyStart.Name = "mtxtCompanyStart";
            this.mtxtCompanyStart.Size = new System.Drawing.Size(96, 23);
            // The start date takes tab index 35 and the last date 36, so Tab moves left to right
            // across the single row.
            this.mtxtCompanyStart.TabIndex = 35;
            this.mtxtCompanyStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtxtCompanyStart.ValidatingType = typeof(System.DateTime);
            // 
            // label273
            // 
            this.label273.AutoEllipsis = true;
            this.label273.AutoSize = true;
            this.label273.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label273.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label273.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label273.Location = new System.Drawing.Point(6, 34);
            this.label273.Name = "label273";
            this.label273.Size = new System.Drawing.Size(78, 20);
            this.label273.TabIndex = 92;
            this.label273.Text = "Start Date:";
            // 
            // txtCompanyMC
            // 
            this.txtCompanyMC.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // Disabled, so the user cannot focus, select or edit the MC value, and Tab skips it
            // even though its index 477 comes just before the name box's 478. Text in a disabled
            // box paints grayed.
            this.txtCompanyMC.Enabled = false;
            // The 14-point heavy face makes this box 29 pixels tall instead of the 23 of the
            // 10-point fields, because a single-line text box sizes its height to its font.
            this.txtCompanyMC.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
            this.txtCompanyMC.Location = new System.Drawing.Point(322, 57);
            this.txtCompanyMC.Name = "txtCompanyMC";
            this.txtCompanyMC.Size = new System.Drawing.Size(124, 29);
            this.txtCompanyMC.TabIndex = 477;
            this.txtCompanyMC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label274
            // 
            this.label274.AutoEllipsis = true;
            this.label274.AutoSize = true;
            this.label274.BackColor = System.Drawing.Color.LightGray;
            this.label274.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label274.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
            // On the y 57 heading line the Company MC caption spans 120 to 252, and the MC box
            // runs from 322 to 446.
            this.label274.Location = new System.Drawing.Point(120, 57);
            this.label274.Name = "label274";
            this.label274.Size = new System.Drawing.Size(132, 26);
            this.label274.TabIndex = 508;
            this.label274.Text = "Company MC:";
            // 
            // txtCompanyEmail2
            // 
            this.txtCompanyEmail2.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Email rows are 25 pixels apart, 284 then 309, close to the 25 to 26 pixel step
            // between the name, DBA and address rows above.
            this.txtCompanyEmail2.Location = new System.Drawing.Point(118, 309);
            this.txtCompanyEmail2.Name = "txtCompanyEmail2";
            this.txtCompanyEmail2.Size = new System.Drawing.Size(330, 23);
            this.txtCompanyEmail2.TabIndex = 491;
            // 
            // label275
            // 
            this.label275.AutoEllipsis = true;
            this.label275.AutoSize = true;
            this.label275.BackColor = System.Drawing.Color.LightGray;
            this.label275.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label275.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label275.Location = new System.Drawing.Point(34, 311);
            this.label275.Name = "label275";
            this.label275.Size = new System.Drawing.Size(58, 20);
            this.label275.TabIndex = 507;
            this.label275.Text = "Email2:";
            // 
            // txtCompanyEmail1
            // 
            this.txtCompanyEmail1.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCompanyEmail1.Location = new System.Drawing.Point(118, 284);
            this.txtCompanyEmail1.Name = "txtCompanyEmail1";
            this.txtCompanyEmail1.Size = new System.Drawing.Size(330, 23);
            // Email1 and Email2 take tab indices 490 and 491, ending the company field sequence
            // that begins at 478 with the name box.
            this.txtCompanyEmail1.TabIndex = 490;
            // 
            // lblCompanyDB_ID
            // 
            this.lblCompanyDB_ID.AutoEllipsis = true;
            this.lblCompanyDB_ID.AutoSize = true;
            this.lblCompanyDB_ID.BackColor = System.Drawing.Color.LightGray;
            this.lblCompanyDB_ID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCompanyDB_ID.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Hidden from the start, at x 600 on the y 59 heading line, to the right of the MC box
            // that ends at 446.
            this.lblCompanyDB_ID.Location = new System.Drawing.Point(600, 59);
            this.lblCompanyDB_ID.Name = "lblCompanyDB_ID";
            this.lblCompanyDB_ID.Size = new System.Drawing.Size(50, 20);
            this.lblCompanyDB_ID.TabIndex = 505;
            this.lblCompanyDB_ID.Text = "Cell 1:";
            this.lblCompanyDB_ID.Visible = false;
            // 
            // label276
            // 
            this.label276.AutoEllipsis = true;
            this.label276.AutoSize = true;
            this.label276.BackColor = System.Drawing.Color.LightGray;
            this.label276.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label276.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label276.Location = new System.Drawing.Point(34, 286);
            this.label276.Name = "label276";
            this.label276.Size = new System.Drawing.Size(58, 20);
            this.label276.TabIndex = 506;
            this.label276.Text = "Email1:";
            // 
            // txtCompanyPhone2
            // 
            this.txtCompanyPhone2.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The Phone2 box spans 340 to 448, aligning with the column's right edge, and its
            // caption label277 spans 277 to 338.
            this.txtCompanyPhone2.Location = new System.Drawing.Point(340, 257);
            this.txtCompanyPhone2.Name = "txtCompanyPhone2";
            this.txtCompanyPhone2.Size = new System.Drawing.Size(108, 23);
            this.txtCompanyPhone2.TabIndex = 489;
            this.txtCompanyPhone2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label277
            // 
            this.label277.AutoEllipsis = true;
            this.label277.AutoSize = true;
            this.label277.BackColor = System.Drawing.Color.LightGray;
            this.label277.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label277.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label277.Location = new System.Drawing.Point(277, 259);
            this.label277.Name = "label277";
            this.label277.Size = new System.Drawing.Size(61, 20);
            this.label277.TabIndex = 504;
            this.label277.Text = "Phone2:";
            // 
            // txtCompanyPhone1
            // 
            this.txtCompanyPhone1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // Phone1 forces upper case while Phone2 keeps the default casing. The two boxes share
            // the 108-pixel width and centered text.
            this.txtCompanyPhone1.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCompanyPhone1.Location = new System.Drawing.Point(118, 257);
            this.txtCompanyPhone1.Name = "txtCompanyPhone1";
            this.txtCompanyPhone1.Size = new System.Drawing.Size(108, 23);
            // Phone1 at 488, then Phone2 at 489, moves focus left to right across the phone row.
            this.txtCompanyPhone1.TabIndex = 488;
            this.txtCompanyPhone1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label278
            // 
            this.label278.AutoEllipsis = true;
            this.label278.AutoSize = true;
            this.label278.BackColor = System.Drawing.Color.LightGray;
            this.label278.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label278.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label278.Location = new System.Drawing.Point(31, 259);
            this.label278.Name = "label278";
            this.label278.Size = new System.Drawing.Size(61, 20);
            this.label278.TabIndex = 503;
            this.label278.Text = "Phone1:";
            // 
            // txtCompanyState1
            // 
            this.txtCompanyState1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCompanyState1.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The first-row State box shares x 327 and width 31 with txtCompanyState2 and sits 58
            // pixels higher, at y 169 against 227, with the Address2 row at 202 between them.
            this.txtCompanyState1.Location = new System.Drawing.Point(327, 169);
            this.txtCompanyState1.Name = "txtCompanyState1";
            this.txtCompanyState1.Size = new System.Drawing.Size(31, 23);
            this.txtCompanyState1.TabIndex = 482;
            this.txtCompanyState1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label281
            // 
            this.label281.AutoEllipsis = true;
            this.label281.AutoSize = true;
            this.label281.BackColor = System.Drawing.Color.LightGray;
            this.label281.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label281.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label281.Location = new System.Drawing.Point(279, 171);
            this.label281.Name = "label281";
            this.label281.Size = new System.Drawing.Size(47, 20);
            this.label281.TabIndex = 502;
            this.label281.Text = "State:";
            // 
            // txtCompanyCity1
            // 
            this.txtCompanyCity1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCompanyCity1.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The first city box starts at 118, one pixel right of the second city box at 117.
            // With width 161 it ends at 279, exactly where the State caption label281 begins.
            this.txtCompanyCity1.Location = new System.Drawing.Point(118, 169);
            this.txtCompanyCity1.Name = "txtCompanyCity1";
            this.txtCompanyCity1.Size = new System.Drawing.Size(161, 23);
            this.txtCompanyCity1.TabIndex = 481;
            // 
            // label282
            // 
            this.label282.AutoEllipsis = true;
            this.label282.AutoSize = true;
            this.label282.BackColor = System.Drawing.Color.LightGray;
            this.label282.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label282.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label282.Location = new System.Drawing.Point(31, 171);
            this.label282.Name = "label282";
            this.label282.Size = new System.Drawing.Size(38, 20);
            this.label282.TabIndex = 501;
            this.label282.Text = "City:";
            // 
            // label283
            // 
            this.label283.AutoEllipsis = true;
            this.label283.AutoSize = true;
            this.label283.BackColor = System.Drawing.Color.LightGray;
            this.label283.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label283.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // A hidden caption placed at (652, 244), outside the x 29 to 448 field column that the
            // visible captions in this block use.
            this.label283.Location = new System.Drawing.Point(652, 244);
            this.label283.Name = "label283";
            this.label283.Size = new System.Drawing.Size(78, 20);
            this.label283.TabIndex = 500;
            this.label283.Text = "Full Name:";
            this.label283.Visible = false;
            // 
            // txtCompanyAddress1
            // 
            this.txtCompanyAddress1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCompanyAddress1.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Address1 opens the address block at y 144, directly below the DBA row at 118. The
            // rows from Name down step by 25 or 26 pixels: 93, 118, 144, 169.
            this.txtCompanyAddress1.Location = new System.Drawing.Point(118, 144);
            this.txtCompanyAddress1.Name = "txtCompanyAddress1";
            this.txtCompanyAddress1.Size = new System.Drawing.Size(330, 23);
            this.txtCompanyAddress1.TabIndex = 480;
            // 
            // label284
            // 
            this.label284.AutoEllipsis = true;
            this.label284.AutoSize = true;
            this.label284.BackColor = System.Drawing.Color.LightGray;
            this.label284.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label284.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label284.Location = new System.Drawing.Point(30, 146);
            this.label284.Name = "label284";
            this.label284.Size = new System.Drawing.Size(73, 20);
            this.label284.TabIndex = 499;
            this.label284.Text = "Address1:";
            // 
            // txtCompanyDBA_Name
            // 
            this.txtCompanyDBA_Name.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCompanyDBA_Name.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCompanyDBA_Name.Location = new System.Drawing.Point(118, 118);
            this.txtCompanyDBA_Name.Name = "txtCompanyDBA_Name";
            this.txtCompanyDBA_Name.Size = new System.Drawing.Size(330, 23);
            this.txtCompanyDBA_Name.TabIndex = 479;
            // 
            // label285
            // 
            this.label285.AutoEllipsis = true;
            this.label285.AutoSize = true;
            this.label285.BackColor = System.Drawing.Color.LightGray;
            this.label285.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label285.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label285.Location = new System.Drawing.Point(30, 120);
            this.label285.Name = "label285";
            this.label285.Size = new System.Drawing.Size(81, 20);
            this.label285.TabIndex = 497;
            this.label285.Text = "DBA Name:";
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCompanyName.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The name box holds tab index 478, the first of the company sequence. The sequence
            // runs DBA 479, Address1 480, City1 481, State1 482, Zip1 483, then the second address
            // row from 484, phones 488 to 489 and emails 490 to 491, so Tab walks the fields top
            // to bottom.
            this.txtCompanyName.Location = new System.Drawing.Point(118, 93);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(330, 23);
            this.txtCompanyName.TabIndex = 478;
            // 
            // label286
            // 
            this.label286.AutoEllipsis = true;
            this.label286.AutoSize = true;
            this.label286.BackColor = System.Drawing.Color.LightGray;
            this.label286.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label286.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label286.Location = new System.Drawing.Point(30, 95);
            this.label286.Name = "label286";
            this.label286.Size = new System.Drawing.Size(50, 20);
            this.label286.TabIndex = 498;
            this.label286.Text = "Name:";
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.Controls.Add(this.panelCancelMessage);
            // panelCancelMessage, added on the previous line, is first in this page's Controls
            // collection and so frontmost in z-order; when shown, it paints above any sibling it
            // overlaps. Reordering these Add calls changes which control covers which.
            this.tabPageSettings.Controls.Add(this.tabControl1);
            this.tabPageSettings.Controls.Add(this.richTextBox6);
            this.tabPageSettings.Controls.Add(this.textBoxAdobeReaderLink);
            this.tabPageSettings.Controls.Add(this.dateTimeLoadDisplayStartDate);
            this.tabPageSettings.Controls.Add(this.label210);
            this.tabPageSettings.Controls.Add(this.txtEditLoadsUpTo_Days);

            this.tabPageSettings.Controls.Add(this.label291);
            this.tabPageSettings.Controls.Add(this.label227);
            // A TabControl positions and sizes its pages to its own display area, so these
            // Location and Size values record that area rather than control it.
            this.tabPageSettings.Location = new System.Drawing.Point(4, 77);
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSettings.Size = new System.Drawing.Size(1338, 563);
            this.tabPageSettings.TabIndex = 9;
            this.tabPageSettings.Text = "Settings";
            // Using the visual-style background paints the page with the themed tab-page fill when
            // visual styles are active.
            this.tabPageSettings.UseVisualStyleBackColor = true;
            // 
            // panelCancelMessage
            // 
            this.panelCancelMessage.Controls.Add(this.buttonCancelMsgClose);
            // The panel holds the message box and its two buttons. The three children's Locations
            // are relative to the panel.
            this.panelCancelMessage.Controls.Add(this.buttonCancelMsgContinue);
            this.panelCancelMessage.Controls.Add(this.richTextBox7);
            this.panelCancelMessage.Location = new System.Drawing.Point(791, 258);
            this.panelCancelMessage.Name = "panelCancelMessage";
            this.panelCancelMessage.Size = new System.Drawing.Size(569, 318);
            this.panelCancelMessage.TabIndex = 537;
            // Hidden from the start. Because a hidden parent hides its children, the message text
            // and both buttons stay hidden until Visible is set on the panel.
            this.panelCancelMessage.Visible = false;
            // 
            // buttonCancelMsgClose
            // 
            this.buttonCancelMsgClose.Location = new System.Drawing.Point(480, 287);
            this.buttonCancelMsgClose.Name = "buttonCancelMsgClose";
            this.buttonCancelMsgClose.Size = new System.Drawing.Size(75, 27);
            // Focus order inside the panel is message box 0, Continue 1, Close 2.
            this.buttonCancelMsgClose.TabIndex = 2;
            this.buttonCancelMsgClose.Text = "Close";
            this.buttonCancelMsgClose.UseVisualStyleBackColor = true;
            // 
            // buttonCancelMsgContinue
            // 
            this.buttonCancelMsgContinue.Location = new System.Drawing.Point(388, 287);
            this.buttonCancelMsgContinue.Name = "buttonCancelMsgContinue";
            this.buttonCancelMsgContinue.Size = new System.Drawing.Size(86, 27);
            this.buttonCancelMsgContinue.TabIndex = 1;
            this.buttonCancelMsgContinue.Text = "Continue";
            this.buttonCancelMsgContinue.UseVisualStyleBackColor = true;
            // Clicking Continue runs buttonCancelMsgContinue_Click on this form. Handlers here are
            // attached with +=, so running this method twice on the same instances would attach
            // each one twice and run it twice per event.
            this.buttonCancelMsgContinue.Click += new System.EventHandler(this.buttonCancelMsgContinue_Click);
            // 
            // richTextBox7
            // 
            this.richTextBox7.Location = new System.Drawing.Point(3, 21);
            this.richTextBox7.Name = "richTextBox7";
            this.richTextBox7.Size = new System.Drawing.Size(563, 255);
            this.richTextBox7.TabIndex = 0;
            // The text is read from the form's compiled resources under the key richTextBox7.Text.
            // ResourceManager.GetString returns null when the key is absent, so renaming the
            // control without renaming the resource key leaves the box empty.
            this.richTextBox7.Text = resources.GetString("richTextBox7.Text");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            // Pages appear as tabs in the order added: Base Settings, User Settings, Email
            // Settings, then tabPage3 and tabPageSettlementSettings.
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPageEmailSettings);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPageSettlementSettings);
            this.tabControl1.Location = new System.Drawing.Point(22, 21);
            this.tabControl1.Name = "tabControl1";
            // Index 0 makes the first page added, Base Settings, the initially selected page.
            this.tabControl1.SelectedIndex = 0;
            // The outer size of 743 by 548 fits pages of 735 by 520 placed at (4, 24): 4 + 735 + 4
            // = 743 wide and 24 + 520 + 4 = 548 tall, with the top 24 pixels holding the tab
            // strip.
            this.tabControl1.Size = new System.Drawing.Size(743, 548);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.buttonSetupNewCompanyWithELNEBEX2);
            // The Base Settings page holds eight controls: the broker-packet group, the
            // refresh-rate caption, combo and button, the show/hide button, the suspend and cancel
            // buttons, and the new-company setup button.
            this.tabPage1.Controls.Add(this.groupBoxBrokerPacket);
            this.tabPage1.Controls.Add(this.buttonCancelELNEBEXAuthorization);
            this.tabPage1.Controls.Add(this.label301);
            this.tabPage1.Controls.Add(this.buttonSuspendELNEBEXAuthorization);
            this.tabPage1.Controls.Add(this.buttonRefreshRate);
            this.tabPage1.Controls.Add(this.comboBoxRefreshRate);
            this.tabPage1.Controls.Add(this.btnShowHideLoadsControls);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(735, 520);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Base Settings   ";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // buttonSetupNewCompanyWithELNEBEX2
            // 
            this.buttonSetupNewCompanyWithELNEBEX2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            // The Bottom and Right anchor set above keeps the button's distance to the page's
            // lower-right corner fixed when the page resizes. With x 430 plus width 289 ending at
            // 719 and y 277 plus 36 ending at 313, the button sits 16 pixels from the right of the
            // 735-wide page and 207 from the bottom of the 520-tall page.
            this.buttonSetupNewCompanyWithELNEBEX2.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonSetupNewCompanyWithELNEBEX2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSetupNewCompanyWithELNEBEX2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSetupNewCompanyWithELNEBEX2.Location = new System.Drawing.Point(430, 277);
            this.buttonSetupNewCompanyWithELNEBEX2.Name = "buttonSetupNewCompanyWithELNEBEX2";
            this.buttonSetupNewCompanyWithELNEBEX2.Size = new System.Drawing.Size(289, 36);
            this.buttonSetupNewCompanyWithELNEBEX2.TabIndex = 541;
            this.buttonSetupNewCompanyWithELNEBEX2.Text = "Click To Setup A New Company With ELNEBEX";
            this.buttonSetupNewCompanyWithELNEBEX2.UseVisualStyleBackColor = false;
            // The handler name has no trailing 2, unlike the button's name. Renaming either side
            // must keep this subscription pointing at an existing method, or the form no longer
            // compiles.
            this.buttonSetupNewCompanyWithELNEBEX2.Click += new System.EventHandler(this.buttonSetupNewCompanyWithELNEBEX_Click);
            // 
            // groupBoxBrokerPacket
            // 
            this.groupBoxBrokerPacket.BackColor = System.Drawing.Color.Orange;
            // Four broker-packet buttons become children of this orange group, and their Locations
            // below are relative to it.
            this.groupBoxBrokerPacket.Controls.Add(this.btnAddInsuranceCertificate);
            this.groupBoxBrokerPacket.Controls.Add(this.btnAddNewFormW9);
            this.groupBoxBrokerPacket.Controls.Add(this.btnAddNewAuthorityLetter);
            this.groupBoxBrokerPacket.Controls.Add(this.btnViewBrokerPacket);
            this.groupBoxBrokerPacket.Font = new System.Drawing.Font("Calibri", 10F);
            this.groupBoxBrokerPacket.Location = new System.Drawing.Point(450, 14);
            this.groupBoxBrokerPacket.Name = "groupBoxBrokerPacket";
            this.groupBoxBrokerPacket.Size = new System.Drawing.Size(269, 191);
            this.groupBoxBrokerPacket.TabIndex = 425;
            this.groupBoxBrokerPacket.TabStop = false;
            this.groupBoxBrokerPacket.Text = "Broker Packet";
            // 
            // btnAddInsuranceCertificate
            // 
            this.btnAddInsuranceCertificate.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnAddInsuranceCertificate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            // The buttons stack 38 pixels apart at y 31, 69, 107 and 145 with height 36, leaving a
            // two-pixel gap between them. The last one ends at 181 inside the 191-tall group.
            this.btnAddInsuranceCertificate.Location = new System.Drawing.Point(20, 107);
            this.btnAddInsuranceCertificate.Name = "btnAddInsuranceCertificate";
            this.btnAddInsuranceCertificate.Size = new System.Drawing.Size(224, 36);
            // Tab order in the group is View 410, Authority Letter 411, W-9 412, Insurance 413, so
            // focus starts at the bottom button and then moves from the top down.
            this.btnAddInsuranceCertificate.TabIndex = 413;
            this.btnAddInsuranceCertificate.Text = "Add New Insurance Certificate";
            this.btnAddInsuranceCertificate.UseVisualStyleBackColor = false;
            this.btnAddInsuranceCertificate.Click += new System.EventHandler(this.btnAddInsuranceCertificate_Click);
            // 
            // btnAddNewFormW9
            // 
            this.btnAddNewFormW9.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnAddNewFormW9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.btnAddNewFormW9.Location = new System.Drawing.Point(20, 69);
            this.btnAddNewFormW9.Name = "btnAddNewFormW9";
            this.btnAddNewFormW9.Size = new System.Drawing.Size(224, 36);
            this.btnAddNewFormW9.TabIndex = 412;
            this.btnAddNewFormW9.Text = "Add New Form W-9";
            this.btnAddNewFormW9.UseVisualStyleBackColor = false;
            this.btnAddNewFormW9.Click += new System.EventHandler(this.btnAddNewFormW9_Click);
            // 
            // btnAddNewAuthorityLetter
            // 
            this.btnAddNewAuthorityLetter.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnAddNewAuthorityLetter.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.btnAddNewAuthorityLetter.Location = new System.Drawing.Point(20, 31);
            this.btnAddNewAuthorityLetter.Name = "btnAddNewAuthorityLetter";
            this.btnAddNewAuthorityLetter.Size = new System.Drawing.Size(224, 36);
            this.btnAddNewAuthorityLetter.TabIndex = 411;
            this.btnAddNewAuthorityLetter.Text = "Add New Authority Letter";
            this.btnAddNewAuthorityLetter.UseVisualStyleBackColor = false;
            this.btnAddNewAuthorityLetter.Click += new System.EventHandler(this.btnAddNewAuthorityLetter_Click);
            // 
            // btnViewBrokerPacket
            // 
            this.btnViewBrokerPacket.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnViewBrokerPacket.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.btnViewBrokerPacket.Location = new System.Drawing.Point(20, 145);
            this.btnViewBrokerPacket.Name = "btnViewBrokerPacket";
            this.btnViewBrokerPacket.Size = new System.Drawing.Size(224, 36);
            this.btnViewBrokerPacket.TabIndex = 410;
            this.btnViewBrokerPacket.Text = "View Current Documents";
            this.btnViewBrokerPacket.UseVisualStyleBackColor = false;
            this.btnViewBrokerPacket.Click += new System.EventHandler(this.btnViewBrokerPacket_Click);
            // 
            // buttonCancelELNEBEXAuthorization
            // 
            this.buttonCancelELNEBEXAuthorization.Location = new System.Drawing.Point(12, 188);
            this.buttonCancelELNEBEXAuthorization.Name = "buttonCancelELNEBEXAuthorization";
            this.buttonCancelELNEBEXAuthorization.Size = new System.Drawing.Size(225, 27);
            this.buttonCancelELNEBEXAuthorization.TabIndex = 5;
            this.buttonCancelELNEBEXAuthorization.Text = "Cancel ELNEBEX Service";
            // The suspend and cancel buttons both carry this same tooltip text through the shared
            // toolTip1 component. SetToolTip stores text per control, so either button's tip can
            // be changed without affecting the other.
            this.toolTip1.SetToolTip(this.buttonCancelELNEBEXAuthorization, "This will block everyone from using this account");
            this.buttonCancelELNEBEXAuthorization.UseVisualStyleBackColor = true;
            this.buttonCancelELNEBEXAuthorization.Click += new System.EventHandler(this.buttonCancelELNEBEXAuthorization_Click);
            // 
            // label301
            // 
            this.label301.AutoSize = true;
            // The caption sits on the row at y 97, beside the refresh combo at x 178, y 94.
            this.label301.Location = new System.Drawing.Point(16, 97);
            this.label301.Name = "label301";
            this.label301.Size = new System.Drawing.Size(136, 17);
            this.label301.TabIndex = 4;
            this.label301.Text = "Set Refresh Rate Here";
            // 
            // buttonSuspendELNEBEXAuthorization
            // 
            this.buttonSuspendELNEBEXAuthorization.Location = new System.Drawing.Point(12, 155);
            this.buttonSuspendELNEBEXAuthorization.Name = "buttonSuspendELNEBEXAuthorization";
            this.buttonSuspendELNEBEXAuthorization.Size = new System.Drawing.Size(225, 27);
            // The left column's tab order runs show/hide 0, combo 1, refresh 2, suspend 3, then
            // cancel 5. label301's index 4 is passed over because labels do not take focus.
            this.buttonSuspendELNEBEXAuthorization.TabIndex = 3;
            this.buttonSuspendELNEBEXAuthorization.Text = "Suspend ELNEBEX Authorization";
            this.toolTip1.SetToolTip(this.buttonSuspendELNEBEXAuthorization, "This will block everyone from using this account");
            this.buttonSuspendELNEBEXAuthorization.UseVisualStyleBackColor = true;
            this.buttonSuspendELNEBEXAuthorization.Click += new System.EventHandler(this.buttonSuspendELNEBEXAuthorization_Click);
            // 
            // buttonRefreshRate
            // 
            this.buttonRefreshRate.Location = new System.Drawing.Point(12, 122);
            this.buttonRefreshRate.Name = "buttonRefreshRate";
            this.buttonRefreshRate.Size = new System.Drawing.Size(225, 27);
            this.buttonRefreshRate.TabIndex = 2;
            this.buttonRefreshRate.Text = "Refresh Every 5 Minutes";
            this.buttonRefreshRate.UseVisualStyleBackColor = true;
            this.buttonRefreshRate.Click += new System.EventHandler(this.buttonRefreshRate_Click);
            // 
            // comboBoxRefreshRate
            // 
            this.comboBoxRefreshRate.FormattingEnabled = true;
            // No items are added to this combo here. With FormattingEnabled on, each item's
            // display text goes through the control's formatting settings and Format event when it
            // is converted to text.
            this.comboBoxRefreshRate.Location = new System.Drawing.Point(178, 94);
            this.comboBoxRefreshRate.Name = "comboBoxRefreshRate";
            this.comboBoxRefreshRate.Size = new System.Drawing.Size(57, 23);
            this.comboBoxRefreshRate.TabIndex = 1;
            // Leave fires when focus moves off the combo to another control, not on each selection
            // change. A value picked from the list is therefore acted on only once the user tabs
            // or clicks away.
            this.comboBoxRefreshRate.Leave += new System.EventHandler(this.comboBoxRefreshRate_Leave);
            // 
            // btnShowHideLoadsControls
            // 
            this.btnShowHideLoadsControls.Location = new System.Drawing.Point(12, 47);
            this.btnShowHideLoadsControls.Name = "btnShowHideLoadsControls";
            this.btnShowHideLoadsControls.Size = new System.Drawing.Size(225, 27);
            this.btnShowHideLoadsControls.TabIndex = 0;
            this.btnShowHideLoadsControls.Text = "Show More Load Options";
            this.btnShowHideLoadsControls.UseVisualStyleBackColor = true;
            this.btnShowHideLoadsControls.Click += new System.EventHandler(this.btnShowHideLoadsControls_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.pictureBoxLogo);
            // The User Settings page holds the logo preview, the upload button and two
            // password-administration groups.
            this.tabPage2.Controls.Add(this.btnUploadLatestCompanyLogo);
            this.tabPage2.Controls.Add(this.groupBoxPasswordAdmin);
            this.tabPage2.Controls.Add(this.groupBoxPasswordAdminAllOther);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(735, 520);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "User Settings   ";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Location = new System.Drawing.Point(561, 16);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(111, 74);
            // Zoom scales the image uniformly to fit 111 by 74 and centers it. For example, a 300
            // by 100 image uses scale min(111/300, 74/100) = 0.37 and shows as 111 by 37, with
            // blank bands above and below.
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxLogo.TabIndex = 428;
            this.pictureBoxLogo.TabStop = false;
            // 
            // btnUploadLatestCompanyLogo
            // 
            this.btnUploadLatestCompanyLogo.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnUploadLatestCompanyLogo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            // The upload button spans 408 to 558, three pixels left of the logo preview at 561,
            // and is 77 tall against the preview's 74.
            this.btnUploadLatestCompanyLogo.Location = new System.Drawing.Point(408, 14);
            this.btnUploadLatestCompanyLogo.Name = "btnUploadLatestCompanyLogo";
            this.btnUploadLatestCompanyLogo.Size = new System.Drawing.Size(150, 77);
            this.btnUploadLatestCompanyLogo.TabIndex = 427;
            // The \r\n in the caption forces a line break, so the text sits on separate lines
            // inside the 150 by 77 button.
            this.btnUploadLatestCompanyLogo.Text = "Click To Add\r\nNew Or Latest Company Logo";
            this.btnUploadLatestCompanyLogo.UseVisualStyleBackColor = false;
            this.btnUploadLatestCompanyLogo.Click += new System.EventHandler(this.btnUploadLatestCompanyLogo_Click);
            // 
            // groupBoxPasswordAdmin
            // 
            this.groupBoxPasswordAdmin.BackColor = System.Drawing.Color.Orange;
            // The caption, text box and reset button are stacked top to bottom in this group at y
            // 31, 53 and 83.
            this.groupBoxPasswordAdmin.Controls.Add(this.btnUserAdminReset);
            this.groupBoxPasswordAdmin.Controls.Add(this.txtUserAdminReset);
            this.groupBoxPasswordAdmin.Controls.Add(this.label330);
            this.groupBoxPasswordAdmin.Font = new System.Drawing.Font("Calibri", 10F);
            this.groupBoxPasswordAdmin.Location = new System.Drawing.Point(17, 13);
            this.groupBoxPasswordAdmin.Name = "groupBoxPasswordAdmin";
            this.groupBoxPasswordAdmin.Size = new System.Drawing.Size(209, 127);
            this.groupBoxPasswordAdmin.TabIndex = 96;
            this.groupBoxPasswordAdmin.TabStop = false;
            this.groupBoxPasswordAdmin.Text = "User Password Administration";
            // 
            // btnUserAdminReset
            // 
            this.btnUserAdminReset.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnUserAdminReset.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.btnUserAdminReset.Location = new System.Drawing.Point(18, 83);
            this.btnUserAdminReset.Name = "btnUserAdminReset";
            this.btnUserAdminReset.Size = new System.Drawing.Size(172, 33);
            this.btnUserAdminReset.TabIndex = 93;
            this.btnUserAdminReset.Text = "Reset Admin Password";
            this.btnUserAdminReset.UseVisualStyleBackColor = false;
            this.btnUserAdminReset.Click += new System.EventHandler(this.btnUserAdminReset_Click);
            // 
            // txtUserAdminReset
            // 
            this.txtUserAdminReset.BackColor = System.Drawing.SystemColors.Info;
            this.txtUserAdminReset.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtUserAdminReset.Font = new System.Drawing.Font("Calibri", 10F);
            this.txtUserAdminReset.Location = new System.Drawing.Point(18, 53);
            this.txtUserAdminReset.Name = "txtUserAdminReset";
            this.txtUserAdminReset.Size = new System.Drawing.Size(172, 24);
            this.txtUserAdminReset.TabIndex = 92;
            this.txtUserAdminReset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label330
            // 
            this.label330.AutoSize = true;
            this.label330.Font = new System.Drawing.Font("Calibri", 10F);
            this.label330.Location = new System.Drawing.Point(14, 31);
            this.label330.Name = "label330";
            this.label330.Size = new System.Drawing.Size(164, 17);
            this.label330.TabIndex = 91;
            this.label330.Text = "New Admin Password Setup";
            // 
            // groupBoxPasswordAdminAllOther
            // 
            this.groupBoxPasswordAdminAllOther.BackColor = System.Drawing.Color.Orange;
            // Sixteen controls go into this group. Their Locations are relative to it, and the
            // grid added here starts hidden.
            this.groupBoxPasswordAdminAllOther.Controls.Add(this.cmbSelectUser);
            this.groupBoxPasswordAdminAllOther.Controls.Add(this.label302);
            this.groupBoxPasswordAdminAllOther.Controls.Add(this.lblStaffLogOutInstructions);
            this.groupBoxPasswordAdminAllOther.Controls.Add(this.lblUser_ID_ID);
            this.groupBoxPasswordAdminAllOther.Controls.Add(this.btnUserDataClear);
            this.groupBoxPasswordAdminAllOther.Controls.Add(this.btnUserSaveData);
            this.groupBoxPasswordAdminAllOther.Controls.Add(this.btnUserGetData);
            this.groupBoxPasswordAdminAllOther.Controls.Add(this.dgvStaffUserNames);
            this.groupBoxPasswordAdminAllOther.Controls.Add(this.txtUserLevel);
            this.groupBoxPasswordAdminAllOther.Controls.Add(this.label328);
            this.groupBoxPasswordAdminAllOther.Controls.Add(this.txtUserPassword);
            this.groupBoxPasswordAdminAllOther.Controls.Add(this.label327);
            this.groupBoxPasswordAdminAllOther.Controls.Add(this.txtUserName);
            this.groupBoxPasswordAdminAllOther.Controls.Add(this.label303);
            this.groupBoxPasswordAdminAllOther.Controls.Add(this.label329);
            this.groupBoxPasswordAdminAllOther.Controls.Add(this.cmbUserActive);
            this.groupBoxPasswordAdminAllOther.Font = new System.Drawing.Font("Calibri", 10F);
            this.groupBoxPasswordAdminAllOther.Location = new System.Drawing.Point(17, 146);
            this.groupBoxPasswordAdminAllOther.Name = "groupBoxPasswordAdminAllOther";
            this.groupBoxPasswordAdminAllOther.Size = new System.Drawing.Size(654, 362);
            this.groupBoxPasswordAdminAllOther.TabIndex = 95;
            this.groupBoxPasswordAdminAllOther.TabStop = false;
            this.groupBoxPasswordAdminAllOther.Text = "User Password Administration";
            // 
            // cmbSelectUser
            // 
            this.cmbSelectUser.BackColor = System.Drawing.SystemColors.Info;
            this.cmbSelectUser.Font = new System.Drawing.Font("Calibri", 10F);
            this.cmbSelectUser.FormattingEnabled = true;
            // The two preset items are the only entries at the start. SelectedIndexChanged,
            // subscribed below, fires whenever the selected index changes, including when code
            // sets it, not just on user picks.
            this.cmbSelectUser.Items.AddRange(new object[] {
            "Yes",
            "No"});
            this.cmbSelectUser.Location = new System.Drawing.Point(111, 43);
            this.cmbSelectUser.Name = "cmbSelectUser";
            this.cmbSelectUser.Size = new System.Drawing.Size(375, 23);
            this.cmbSelectUser.TabIndex = 413;
            this.cmbSelectUser.SelectedIndexChanged += new System.EventHandler(this.cmbSelectUser_SelectedIndexChanged);
            // 
            // label302
            // 
            this.label302.AutoSize = true;
            this.label302.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label302.Location = new System.Drawing.Point(6, 41);
            this.label302.Name = "label302";
            this.label302.Size = new System.Drawing.Size(77, 17);
            this.label302.TabIndex = 412;
            this.label302.Text = "Select User:";
            // 
            // lblStaffLogOutInstructions
            // 
            this.lblStaffLogOutInstructions.AutoSize = true;
            // This instruction matches the grid's CellContentDoubleClick subscription below.
            // Double-clicking the empty part of a cell does not raise that event; only
            // double-clicking the cell's content does.
            this.lblStaffLogOutInstructions.Location = new System.Drawing.Point(15, 142);
            this.lblStaffLogOutInstructions.Name = "lblStaffLogOutInstructions";
            this.lblStaffLogOutInstructions.Size = new System.Drawing.Size(420, 17);
            this.lblStaffLogOutInstructions.TabIndex = 411;
            this.lblStaffLogOutInstructions.Text = "To log a user out, Double Click the userName and then follow the prompts";
            // 
            // lblUser_ID_ID
            // 
            this.lblUser_ID_ID.AutoSize = true;
            this.lblUser_ID_ID.Location = new System.Drawing.Point(507, 19);
            this.lblUser_ID_ID.Name = "lblUser_ID_ID";
            this.lblUser_ID_ID.Size = new System.Drawing.Size(21, 17);
            this.lblUser_ID_ID.TabIndex = 410;
            this.lblUser_ID_ID.Text = "ID";
            // 
            // btnUserDataClear
            // 
            this.btnUserDataClear.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnUserDataClear.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            // The three user-data buttons stack in a column at x 511 with y 44, 78 and 112, in
            // Get, Save, Clear order from the top.
            this.btnUserDataClear.Location = new System.Drawing.Point(511, 112);
            this.btnUserDataClear.Name = "btnUserDataClear";
            this.btnUserDataClear.Size = new System.Drawing.Size(134, 36);
            this.btnUserDataClear.TabIndex = 407;
            this.btnUserDataClear.Text = "Clear User Data";
            this.btnUserDataClear.UseVisualStyleBackColor = false;
            this.btnUserDataClear.Click += new System.EventHandler(this.btnUserDataClear_Click);
            // 
            // btnUserSaveData
            // 
            this.btnUserSaveData.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnUserSaveData.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.btnUserSaveData.Location = new System.Drawing.Point(511, 78);
            this.btnUserSaveData.Name = "btnUserSaveData";
            this.btnUserSaveData.Size = new System.Drawing.Size(134, 36);
            this.btnUserSaveData.TabIndex = 408;
            this.btnUserSaveData.Text = "Save User Data";
            this.btnUserSaveData.UseVisualStyleBackColor = false;
            this.btnUserSaveData.Click += new System.EventHandler(this.btnUserSaveData_Click);
            // 
            // btnUserGetData
            // 
            this.btnUserGetData.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnUserGetData.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.btnUserGetData.Location = new System.Drawing.Point(511, 44);
            this.btnUserGetData.Name = "btnUserGetData";
            this.btnUserGetData.Size = new System.Drawing.Size(134, 36);
            this.btnUserGetData.TabIndex = 409;
            this.btnUserGetData.Text = "Get User Data";
            this.btnUserGetData.UseVisualStyleBackColor = false;
            this.btnUserGetData.Click += new System.EventHandler(this.btnUserGetData_Click);
            // 
            // dgvStaffUserNames
            // 
            this.dgvStaffUserNames.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvStaffUserNames.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // The grid fills the lower part of the group: from (10, 161) it is 635 wide and 195
            // tall, ending at 645 and 356 inside the 654 by 362 group.
            this.dgvStaffUserNames.Location = new System.Drawing.Point(10, 161);
            this.dgvStaffUserNames.Name = "dgvStaffUserNames";
            this.dgvStaffUserNames.Size = new System.Drawing.Size(635, 195);
            this.dgvStaffUserNames.TabIndex = 406;
            // Starts hidden, so it shows nothing and takes no clicks until Visible is set to true.
            this.dgvStaffUserNames.Visible = false;
            // CellContentClick fires only when the user clicks a cell's content, such as its text,
            // not blank cell space.
            this.dgvStaffUserNames.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStaffUserNames_CellContentClick);
            // CellContentDoubleClick follows the same content-only rule. The first click of a
            // double-click also raises CellContentClick, so both handlers run on one double-click.
            this.dgvStaffUserNames.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStaffUserNames_CellContentDoubleClick);
            // 
            // txtUserLevel
            // 
            this.txtUserLevel.AutoCompleteCustomSource.AddRange(new string[] {
            "Admin",
            "Manager",
            "Dispatch",
            "Accounting"});
            // SuggestAppend with the four custom entries above shows a drop-down of matches and
            // completes the text inline: typing Ma appends nager to give Manager. Free text
            // outside the four roles can still be typed.
            this.txtUserLevel.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtUserLevel.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtUserLevel.BackColor = System.Drawing.SystemColors.Info;
            this.txtUserLevel.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtUserLevel.Font = new System.Drawing.Font("Calibri", 10F);
            // The level box at (344, 104) sits on the same row as the lock combo at (111, 104),
            // right of its caption label328 at 219.
            this.txtUserLevel.Location = new System.Drawing.Point(344, 104);
            this.txtUserLevel.Name = "txtUserLevel";
            this.txtUserLevel.Size = new System.Drawing.Size(142, 24);
            this.txtUserLevel.TabIndex = 403;
            this.txtUserLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label328
            // 
            this.label328.AutoSize = true;
            this.label328.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label328.Location = new System.Drawing.Point(219, 108);
            this.label328.Name = "label328";
            this.label328.Size = new System.Drawing.Size(100, 17);
            this.label328.TabIndex = 400;
            this.label328.Text = "User Level/Role";
            // 
            // txtUserPassword
            // 
            this.txtUserPassword.BackColor = System.Drawing.SystemColors.Info;
            this.txtUserPassword.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtUserPassword.Font = new System.Drawing.Font("Calibri", 10F);
            this.txtUserPassword.Location = new System.Drawing.Point(344, 73);
            this.txtUserPassword.Name = "txtUserPassword";
            this.txtUserPassword.Size = new System.Drawing.Size(142, 24);
            this.txtUserPassword.TabIndex = 404;
            this.txtUserPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label327
            // 
            this.label327.AutoSize = true;
            this.label327.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label327.Location = new System.Drawing.Point(263, 77);
            this.label327.Name = "label327";
            this.label327.Size = new System.Drawing.Size(65, 17);
            this.label327.TabIndex = 401;
            this.label327.Text = "Password";
            // 
            // txtUserName
            // 
            this.txtUserName.BackColor = System.Drawing.SystemColors.Info;
            this.txtUserName.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtUserName.Font = new System.Drawing.Font("Calibri", 10F);
            // Tab order across the edit fields runs cmbUserActive 398, txtUserLevel 403,
            // txtUserPassword 404, txtUserName 405, which is bottom-right to top-left rather than
            // reading order. The grid at 406 and the buttons follow with Clear 407, Save 408 and
            // Get 409, and cmbSelectUser at 413 comes last.
            this.txtUserName.Location = new System.Drawing.Point(111, 73);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(146, 24);
            this.txtUserName.TabIndex = 405;
            this.txtUserName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label303
            // 
            this.label303.AutoSize = true;
            this.label303.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label303.Location = new System.Drawing.Point(5, 77);
            this.label303.Name = "label303";
            this.label303.Size = new System.Drawing.Size(69, 17);
            this.label303.TabIndex = 402;
            this.label303.Text = "UserName";
            // 
            // label329
            // 
            this.label329.AutoSize = true;
            this.label329.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label329.Location = new System.Drawing.Point(6, 108);
            this.label329.Name = "label329";
            this.label329.Size = new System.Drawing.Size(80, 17);
            this.label329.TabIndex = 399;
            this.label329.Text = "User Locked";
            // 
            // cmbUserActive
            // 
            this.cmbUserActive.BackColor = System.Drawing.SystemColors.Info;
            this.cmbUserActive.Font = new System.Drawing.Font("Calibri", 10F);
            this.cmbUserActive.FormattingEnabled = true;
            // Yes and No are preset choices, but the default DropDown style still lets the user
            // type any other text into the box.
            this.cmbUserActive.Items.AddRange(new object[] {
            "Yes",
            "No"});
            this.cmbUserActive.Location = new System.Drawing.Point(111, 104);
            this.cmbUserActive.Name = "cmbUserActive";
            this.cmbUserActive.Size = new System.Drawing.Size(93, 23);
            this.cmbUserActive.TabIndex = 398;
            // 
            // tabPageEmailSettings
            // 
            this.tabPageEmailSettings.Controls.Add(this.label309);
            // The Email Settings page holds an API caption and entry box, save and request
            // buttons, and four group boxes.
            this.tabPageEmailSettings.Controls.Add(this.textBoxMotiveAPI);
            this.tabPageEmailSettings.Controls.Add(this.buttonSaveMotiveAPI);
            this.tabPageEmailSettings.Controls.Add(this.btnRequestMotiveAPI);
            this.tabPageEmailSettings.Controls.Add(this.groupBox41);
            this.tabPageEmailSettings.Controls.Add(this.groupBoxEmailCredentialsSetup);
            this.tabPageEmailSettings.Controls.Add(this.groupBoxEmailSetups);
            this.tabPageEmailSettings.Controls.Add(this.groupBox40);

            // The page bounds match the other nested pages, (4, 24) at 735 by 520, because the
            // parent tab control sets them.
            this.tabPageEmailSettings.Location = new System.Drawing.Point(4, 24);
            this.tabPageEmailSettings.Name = "tabPageEmailSettings";
            this.tabPageEmailSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEmailSettings.Size = new System.Drawing.Size(735, 520);
            // TabIndex 2 matches its third place among tabControl1's pages.
            this.tabPageEmailSettings.TabIndex = 2;
            this.tabPageEmailSettings.Text = "Email Settings   ";
            this.tabPageEmailSettings.UseVisualStyleBackColor = true;
            // 
            // label309
            // 
            this.label309.AutoEllipsis = true;
            this.label309.AutoSize = true;
            this.label309.BackColor = System.Drawing.Color.LightGray;
            this.label309.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label309.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The caption spans 512 to 668 and ends at y 195, three pixels above the entry box at
            // y 198.
            this.label309.Location = new System.Drawing.Point(512, 175);
            this.label309.Name = "label309";
            this.label309.Size = new System.Drawing.Size(156, 20);
            this.label309.TabIndex = 538;
            this.label309.Text = "Enter Motive API Below";
            // 
            // textBoxMotiveAPI
            // 
            this.textBoxMotiveAPI.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The entry box runs from 454 to 718, leaving 17 pixels inside the 735-wide page.
            this.textBoxMotiveAPI.Location = new System.Drawing.Point(454, 198);
            this.textBoxMotiveAPI.Name = "textBoxMotiveAPI";
            this.textBoxMotiveAPI.Size = new System.Drawing.Size(264, 23);
            // Tab index 88 counts only within this page, because tab indices are compared among
            // siblings in the same container.
            this.textBoxMotiveAPI.TabIndex = 88;
            // 
        }
    }

}
