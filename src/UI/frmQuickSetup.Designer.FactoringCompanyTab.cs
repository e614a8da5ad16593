/*
 * Sets the layout, fonts, input masks, tab order, visibility and event wiring for a block of owner
 * detail controls and for the Factoring Company tab page of the quick-setup form. The method only
 * assigns properties to existing fields, parents controls and subscribes handlers, so every field
 * it touches must already be constructed, or the first assignment to it throws a
 * NullReferenceException. In the owner block each input has a bordered caption label two pixels
 * lower, and the dates, SSN and EIN are masked. On the tab page, buttons and check boxes are
 * shown, while five group boxes and several single controls start hidden. Any behaviour comes from
 * the subscribed handlers, which are defined outside this method.
 */
namespace ELNEBEX.UI
{
    public partial class frmQuickSetup
    {
        /// <summary>
        /// Creates no controls; it configures existing ones. The handlers are attached with +=, so
        /// calling this twice on one form instance would attach each handler twice and run it twice
        /// per event. Each call also builds new Font objects for every control it styles.
        /// </summary>
        private void InitializeFactoringCompanyTab()
        {
            // Within its container, TabIndex 507 puts this group after any sibling with a lower
            // index. With TabStop off, the box never takes focus itself, and pressing Tab moves
            // straight on to the controls inside it.
            this.groupBox26.TabIndex = 507;
            this.groupBox26.TabStop = false;
            this.groupBox26.Text = "With Carrier From Start Date To Last Date";

            // The two-argument Font constructor gives a regular style measured in points, the same
            // as the five-argument form used for the labels, so inputs and captions share one
            // size. If the named family is not installed, System.Drawing substitutes a default
            // family instead of throwing.
            this.mtxtOwnerLast.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.mtxtOwnerLast.Location = new System.Drawing.Point(311, 25);
            // Each 0 in the mask is a required digit from 0 to 9, and the slash is the mask's date
            // separator, which shows as the current culture's separator. The field therefore takes
            // exactly eight digits, and MaskCompleted stays false until all eight are typed.
            this.mtxtOwnerLast.Mask = "00/00/0000";
            this.mtxtOwnerLast.Name = "mtxtOwnerLast";
            this.mtxtOwnerLast.Size = new System.Drawing.Size(96, 23);
            // With 93 for the start field and 95 for this one, and 92 and 94 for the captions, Tab
            // reaches the start date before the last date whenever both are in the same container.
            this.mtxtOwnerLast.TabIndex = 95;
            this.mtxtOwnerLast.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Setting ValidatingType makes the box try to parse its text as a DateTime when it
            // validates and raise TypeValidationCompleted with the result. Text that fits the mask
            // but is not a real date, or is in the wrong order for the current culture, is
            // reported as invalid input there. The box is not cleared.
            this.mtxtOwnerLast.ValidatingType = typeof(System.DateTime);

            // With AutoSize on and no maximum size set here, the label widens to fit its text, so
            // the Size given below is only a starting value. The ellipsis would only appear if
            // AutoSize were turned off and the text became longer than the width.
            this.label193.AutoEllipsis = true;
            this.label193.AutoSize = true;
            // The two date-range captions use LightSteelBlue, while the other captions in the
            // owner block use LightGray. This separates the date-range pair visually from the
            // personal detail rows.
            this.label193.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label193.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // The last argument is the GDI character set. A value of 0 selects the default ANSI
            // set, which is what the two-argument Font constructor used elsewhere also implies.
            this.label193.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            // The caption sits at Y 27 and its input at Y 25. A 20-pixel label beside a 23-pixel
            // box is centred by (23 − 20) / 2 = 1.5, rounded here to 2 pixels, and every
            // caption-and-input pair in the owner block uses the same 2-pixel offset.
            this.label193.Location = new System.Drawing.Point(231, 27);
            this.label193.Name = "label193";
            this.label193.Size = new System.Drawing.Size(74, 20);
            this.label193.TabIndex = 94;
            this.label193.Text = "Last Date:";

            this.mtxtOwnerStart.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // The label ends at 4 + 78 = 82 and this box starts at 88, a 6-pixel gap. The Last
            // Date pair keeps the same spacing: 231 + 74 = 305, then 311.
            this.mtxtOwnerStart.Location = new System.Drawing.Point(88, 25);
            this.mtxtOwnerStart.Mask = "00/00/0000";
            this.mtxtOwnerStart.Name = "mtxtOwnerStart";
            this.mtxtOwnerStart.Size = new System.Drawing.Size(96, 23);
            this.mtxtOwnerStart.TabIndex = 93;
            this.mtxtOwnerStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtxtOwnerStart.ValidatingType = typeof(System.DateTime);

            this.label194.AutoEllipsis = true;
            this.label194.AutoSize = true;
            this.label194.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label194.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label194.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            // A Start Date caption at the left edge of its container, followed by its masked box,
            // then the Last Date pair, puts both dates on one row at Y 25 to 27.
            this.label194.Location = new System.Drawing.Point(4, 27);
            this.label194.Name = "label194";
            this.label194.Size = new System.Drawing.Size(78, 20);
            this.label194.TabIndex = 92;
            this.label194.Text = "Start Date:";

            // Unlike the date fields, this box has no ValidatingType, so only the mask's digit
            // rules apply to it. Nothing checks the content any further when focus leaves.
            this.mtxtOwnerEIN.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.mtxtOwnerEIN.Location = new System.Drawing.Point(358, 486);
            // Two required digits, a literal hyphen, then seven required digits. Typing 123456789
            // displays 12-3456789, with the hyphen inserted automatically. By default the Text
            // property returns the hyphen along with the digits.
            this.mtxtOwnerEIN.Mask = "00-0000000";
            this.mtxtOwnerEIN.Name = "mtxtOwnerEIN";
            this.mtxtOwnerEIN.Size = new System.Drawing.Size(96, 23);
            // 506 is the highest TabIndex among the owner inputs, so Tab reaches the EIN after the
            // SSN at 504 and the captions numbered 503 and 505, which cannot take focus.
            this.mtxtOwnerEIN.TabIndex = 506;
            this.mtxtOwnerEIN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label195.AutoEllipsis = true;
            this.label195.AutoSize = true;
            this.label195.BackColor = System.Drawing.Color.LightGray;
            this.label195.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label195.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label195.Location = new System.Drawing.Point(277, 488);
            this.label195.Name = "label195";
            this.label195.Size = new System.Drawing.Size(35, 20);
            this.label195.TabIndex = 505;
            this.label195.Text = "EIN:";

            this.mtxtOwnerSSN.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.mtxtOwnerSSN.Location = new System.Drawing.Point(133, 486);
            // A 3-2-4 layout of required digits with literal hyphens, nine digits in all.
            // MaskCompleted becomes true only once every position is filled, and Text includes
            // both hyphens by default.
            this.mtxtOwnerSSN.Mask = "000-00-0000";
            this.mtxtOwnerSSN.Name = "mtxtOwnerSSN";
            this.mtxtOwnerSSN.Size = new System.Drawing.Size(96, 23);
            this.mtxtOwnerSSN.TabIndex = 504;
            this.mtxtOwnerSSN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label196.AutoEllipsis = true;
            this.label196.AutoSize = true;
            this.label196.BackColor = System.Drawing.Color.LightGray;
            this.label196.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label196.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label196.Location = new System.Drawing.Point(36, 488);
            this.label196.Name = "label196";
            this.label196.Size = new System.Drawing.Size(39, 20);
            this.label196.TabIndex = 503;
            this.label196.Text = "SSN:";

            // Upper casing converts letters to capitals as they are typed or pasted, so whatever
            // later reads Text gets uppercase only. Digits are not affected.
            this.txtOwnerNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // The 14-point Heavy font makes this box 29 pixels tall rather than 23. Its caption is
            // 26 pixels tall and sits at Y 83 against the box's 82, so the pair is about centred.
            this.txtOwnerNumber.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
            this.txtOwnerNumber.Location = new System.Drawing.Point(298, 82);
            this.txtOwnerNumber.Name = "txtOwnerNumber";
            this.txtOwnerNumber.Size = new System.Drawing.Size(156, 29);
            // 474 is the lowest TabIndex among the owner inputs, so Tab starts here and continues
            // in the order first name 475, last name 476, address 477, city 478, state 479, zip
            // 480, cell 1 481, cell 2 482, email 1 483 and email 2 484.
            this.txtOwnerNumber.TabIndex = 474;
            this.txtOwnerNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Leave fires once, whenever focus moves off the box, whether by Tab or by mouse. It
            // fires even if the text did not change, and it does not fire on each keystroke, so
            // the handler runs once per exit.
            this.txtOwnerNumber.Leave += new System.EventHandler(this.txtOwnerNumber_Leave);

            this.label197.AutoEllipsis = true;
            this.label197.AutoSize = true;
            this.label197.BackColor = System.Drawing.Color.LightGray;
            this.label197.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label197.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
            this.label197.Location = new System.Drawing.Point(135, 83);
            this.label197.Name = "label197";
            this.label197.Size = new System.Drawing.Size(147, 26);
            this.label197.TabIndex = 502;
            this.label197.Text = "Owner Number:";

            // Same eight-digit date mask and DateTime validation as the start and last date
            // fields, at the start of the birth-date row.
            this.mtxtOwnerDOB.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.mtxtOwnerDOB.Location = new System.Drawing.Point(132, 458);
            this.mtxtOwnerDOB.Mask = "00/00/0000";
            this.mtxtOwnerDOB.Name = "mtxtOwnerDOB";
            this.mtxtOwnerDOB.Size = new System.Drawing.Size(96, 23);
            // With TabIndex 501, this box comes after the age box at 499. Tab therefore visits the
            // age box first, even though the birth-date box is to its left.
            this.mtxtOwnerDOB.TabIndex = 501;
            this.mtxtOwnerDOB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtxtOwnerDOB.ValidatingType = typeof(System.DateTime);

            // Shows the fixed text "AdultMinor:" given here. This method does not link it to the
            // birth date or the age box.
            this.lblOwnerAdultMinor.AutoEllipsis = true;
            this.lblOwnerAdultMinor.AutoSize = true;
            this.lblOwnerAdultMinor.BackColor = System.Drawing.Color.LightGray;
            this.lblOwnerAdultMinor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOwnerAdultMinor.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblOwnerAdultMinor.Location = new System.Drawing.Point(318, 460);
            this.lblOwnerAdultMinor.Name = "lblOwnerAdultMinor";
            this.lblOwnerAdultMinor.Size = new System.Drawing.Size(85, 20);
            this.lblOwnerAdultMinor.TabIndex = 500;
            this.lblOwnerAdultMinor.Text = "AdultMinor:";

            // A plain TextBox with no mask and no casing rule, so it accepts any characters. At 36
            // pixels wide it shows only two or three centred digits at this font size.
            this.txtOwnerAge.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            // Row layout at Y 458 to 460: the birth-date caption spans 35 to 129, its box 132 to
            // 228, the Age caption 238 to 276, this box 278 to 314, and the AdultMinor label
            // starts at 318.
            this.txtOwnerAge.Location = new System.Drawing.Point(278, 458);
            this.txtOwnerAge.Name = "txtOwnerAge";
            this.txtOwnerAge.Size = new System.Drawing.Size(36, 23);
            this.txtOwnerAge.TabIndex = 499;
            this.txtOwnerAge.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label198.AutoEllipsis = true;
            this.label198.AutoSize = true;
            this.label198.BackColor = System.Drawing.Color.LightGray;
            this.label198.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label198.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label198.Location = new System.Drawing.Point(238, 460);
            this.label198.Name = "label198";
            this.label198.Size = new System.Drawing.Size(38, 20);
            this.label198.TabIndex = 498;
            this.label198.Text = "Age:";

            this.label199.AutoEllipsis = true;
            this.label199.AutoSize = true;
            this.label199.BackColor = System.Drawing.Color.LightGray;
            this.label199.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label199.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label199.Location = new System.Drawing.Point(35, 460);
            this.label199.Name = "label199";
            this.label199.Size = new System.Drawing.Size(94, 20);
            this.label199.TabIndex = 497;
            this.label199.Text = "Date of Birth:";

            // Upper casing has no effect on digits. It only changes letters, so text typed after a
            // number, such as ext, is stored as EXT.
            this.txtOwnerCellPhone2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOwnerCellPhone2.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            // The box ends at 328 + 126 = 454. That matches the right edge of the full-width rows
            // (131 + 323 and 133 + 321), the zip (402 + 52), the owner number (298 + 156) and the
            // EIN (358 + 96), so the owner block has one right margin.
            this.txtOwnerCellPhone2.Location = new System.Drawing.Point(328, 339);
            this.txtOwnerCellPhone2.Name = "txtOwnerCellPhone2";
            this.txtOwnerCellPhone2.Size = new System.Drawing.Size(126, 23);
            this.txtOwnerCellPhone2.TabIndex = 482;

            this.label200.AutoEllipsis = true;
            this.label200.AutoSize = true;
            this.label200.BackColor = System.Drawing.Color.LightGray;
            this.label200.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label200.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label200.Location = new System.Drawing.Point(272, 341);
            this.label200.Name = "label200";
            this.label200.Size = new System.Drawing.Size(50, 20);
            this.label200.TabIndex = 496;
            this.label200.Text = "Cell 2:";

            // The email boxes set no CharacterCasing, so addresses keep the case the user types,
            // unlike the name, address and phone boxes.
            this.txtOwnerEmail2.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtOwnerEmail2.Location = new System.Drawing.Point(131, 403);
            this.txtOwnerEmail2.Name = "txtOwnerEmail2";
            this.txtOwnerEmail2.Size = new System.Drawing.Size(323, 23);
            this.txtOwnerEmail2.TabIndex = 484;

            this.label201.AutoEllipsis = true;
            this.label201.AutoSize = true;
            this.label201.BackColor = System.Drawing.Color.LightGray;
            this.label201.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label201.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label201.Location = new System.Drawing.Point(62, 403);
            this.label201.Name = "label201";
            this.label201.Size = new System.Drawing.Size(62, 20);
            this.label201.TabIndex = 495;
            this.label201.Text = "Email 2:";

            // Email 1 at Y 372 and Email 2 at Y 403 are 31 pixels apart, and the cell row sits at
            // 339. Together the rows form a contact section below the address block.
            this.txtOwnerEmail1.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtOwnerEmail1.Location = new System.Drawing.Point(131, 372);
            this.txtOwnerEmail1.Name = "txtOwnerEmail1";
            this.txtOwnerEmail1.Size = new System.Drawing.Size(323, 23);
            this.txtOwnerEmail1.TabIndex = 483;

            this.label202.AutoEllipsis = true;
            this.label202.AutoSize = true;
            this.label202.BackColor = System.Drawing.Color.LightGray;
            this.label202.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label202.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label202.Location = new System.Drawing.Point(62, 372);
            this.label202.Name = "label202";
            this.label202.Size = new System.Drawing.Size(62, 20);
            this.label202.TabIndex = 494;
            this.label202.Text = "Email 1:";

            this.txtOwnerCellPhone1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOwnerCellPhone1.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtOwnerCellPhone1.Location = new System.Drawing.Point(131, 339);
            this.txtOwnerCellPhone1.Name = "txtOwnerCellPhone1";
            this.txtOwnerCellPhone1.Size = new System.Drawing.Size(134, 23);
            this.txtOwnerCellPhone1.TabIndex = 481;

            this.label203.AutoEllipsis = true;
            this.label203.AutoSize = true;
            this.label203.BackColor = System.Drawing.Color.LightGray;
            this.label203.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label203.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label203.Location = new System.Drawing.Point(62, 341);
            this.label203.Name = "label203";
            this.label203.Size = new System.Drawing.Size(50, 20);
            this.label203.TabIndex = 493;
            this.label203.Text = "Cell 1:";

            // The caption sits at X 47, further left than the Address and City captions at 62 and
            // 86. All of these captions end a few pixels before the input column at X 131.
            this.lblOwnerFullAddress.AutoEllipsis = true;
            this.lblOwnerFullAddress.AutoSize = true;
            this.lblOwnerFullAddress.BackColor = System.Drawing.Color.LightGray;
            this.lblOwnerFullAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOwnerFullAddress.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblOwnerFullAddress.Location = new System.Drawing.Point(47, 285);
            this.lblOwnerFullAddress.Name = "lblOwnerFullAddress";
            this.lblOwnerFullAddress.Size = new System.Drawing.Size(93, 20);
            this.lblOwnerFullAddress.TabIndex = 492;
            this.lblOwnerFullAddress.Text = "Full Address:";

            // A plain TextBox with no mask or length limit here, so any characters and any length
            // are accepted. The 52-pixel width is only visual.
            this.txtOwnerZip.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtOwnerZip.Location = new System.Drawing.Point(402, 255);
            this.txtOwnerZip.Name = "txtOwnerZip";
            this.txtOwnerZip.Size = new System.Drawing.Size(52, 23);
            this.txtOwnerZip.TabIndex = 480;
            this.txtOwnerZip.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label204.AutoEllipsis = true;
            this.label204.AutoSize = true;
            this.label204.BackColor = System.Drawing.Color.LightGray;
            this.label204.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label204.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            // The Zip caption ends at 366 + 34 = 400, two pixels before the zip box at 402, so the
            // two touch the 454 right margin as one unit.
            this.label204.Location = new System.Drawing.Point(366, 257);
            this.label204.Name = "label204";
            this.label204.Size = new System.Drawing.Size(34, 20);
            this.label204.TabIndex = 491;
            this.label204.Text = "Zip:";

            // Uppercase and 36 pixels wide, enough for a short code. Nothing in this method limits
            // how many characters are accepted.
            this.txtOwnerState.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOwnerState.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtOwnerState.Location = new System.Drawing.Point(328, 255);
            this.txtOwnerState.Name = "txtOwnerState";
            this.txtOwnerState.Size = new System.Drawing.Size(36, 23);
            this.txtOwnerState.TabIndex = 479;
            this.txtOwnerState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label205.AutoEllipsis = true;
            this.label205.AutoSize = true;
            this.label205.BackColor = System.Drawing.Color.LightGray;
            this.label205.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label205.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label205.Location = new System.Drawing.Point(282, 257);
            this.label205.Name = "label205";
            this.label205.Size = new System.Drawing.Size(47, 20);
            this.label205.TabIndex = 490;
            this.label205.Text = "State:";

            // City, state and zip share the Y 255 row. City runs from 131 to 276 and the State
            // caption starts at 282.
            this.txtOwnerCity.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOwnerCity.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtOwnerCity.Location = new System.Drawing.Point(131, 255);
            this.txtOwnerCity.Name = "txtOwnerCity";
            this.txtOwnerCity.Size = new System.Drawing.Size(145, 23);
            this.txtOwnerCity.TabIndex = 478;

            this.label206.AutoEllipsis = true;
            this.label206.AutoSize = true;
            this.label206.BackColor = System.Drawing.Color.LightGray;
            this.label206.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label206.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label206.Location = new System.Drawing.Point(86, 257);
            this.label206.Name = "label206";
            this.label206.Size = new System.Drawing.Size(38, 20);
            this.label206.TabIndex = 489;
            this.label206.Text = "City:";

            this.txtOwnerAddress.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOwnerAddress.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtOwnerAddress.Location = new System.Drawing.Point(131, 227);
            this.txtOwnerAddress.Name = "txtOwnerAddress";
            this.txtOwnerAddress.Size = new System.Drawing.Size(323, 23);
            this.txtOwnerAddress.TabIndex = 477;

            this.label207.AutoEllipsis = true;
            this.label207.AutoSize = true;
            this.label207.BackColor = System.Drawing.Color.LightGray;
            this.label207.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label207.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label207.Location = new System.Drawing.Point(62, 229);
            this.label207.Name = "label207";
            this.label207.Size = new System.Drawing.Size(65, 20);
            this.label207.TabIndex = 488;
            this.label207.Text = "Address:";

            this.lblOwnerFullName.AutoEllipsis = true;
            this.lblOwnerFullName.AutoSize = true;
            this.lblOwnerFullName.BackColor = System.Drawing.Color.LightGray;
            this.lblOwnerFullName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOwnerFullName.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblOwnerFullName.Location = new System.Drawing.Point(47, 180);
            this.lblOwnerFullName.Name = "lblOwnerFullName";
            this.lblOwnerFullName.Size = new System.Drawing.Size(78, 20);
            this.lblOwnerFullName.TabIndex = 487;
            this.lblOwnerFullName.Text = "Full Name:";

            // The name boxes use upper casing like the address, so stored names are capitals no
            // matter how they are typed.
            this.txtOwnerLastName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOwnerLastName.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtOwnerLastName.Location = new System.Drawing.Point(133, 146);
            this.txtOwnerLastName.Name = "txtOwnerLastName";
            this.txtOwnerLastName.Size = new System.Drawing.Size(321, 23);
            this.txtOwnerLastName.TabIndex = 476;

            this.label208.AutoEllipsis = true;
            this.label208.AutoSize = true;
            this.label208.BackColor = System.Drawing.Color.LightGray;
            this.label208.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label208.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label208.Location = new System.Drawing.Point(47, 148);
            this.label208.Name = "label208";
            this.label208.Size = new System.Drawing.Size(81, 20);
            this.label208.TabIndex = 486;
            this.label208.Text = "Last Name:";

            // Starts the name rows: first name at Y 117 and last name at Y 146, both 321 pixels
            // wide from X 133 to the 454 margin.
            this.txtOwnerFirstName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOwnerFirstName.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtOwnerFirstName.Location = new System.Drawing.Point(133, 117);
            this.txtOwnerFirstName.Name = "txtOwnerFirstName";
            this.txtOwnerFirstName.Size = new System.Drawing.Size(321, 23);
            this.txtOwnerFirstName.TabIndex = 475;

            this.label209.AutoEllipsis = true;
            this.label209.AutoSize = true;
            this.label209.BackColor = System.Drawing.Color.LightGray;
            this.label209.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label209.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label209.Location = new System.Drawing.Point(45, 119);
            this.label209.Name = "label209";
            this.label209.Size = new System.Drawing.Size(83, 20);
            this.label209.TabIndex = 485;
            this.label209.Text = "First Name:";
            // 
            // tabPageFactoringCompany
            // 
            this.tabPageFactoringCompany.Controls.Add(this.buttonViewLatestNoticeOfAssignment);
            // Each Add appends to the page's collection. An earlier entry has a lower index and so
            // sits higher in the z-order, which means that where controls overlap, the one added
            // earlier draws in front. Reordering these calls changes which control covers which.
            this.tabPageFactoringCompany.Controls.Add(this.buttonUploadNoticeOfAssignment);
            this.tabPageFactoringCompany.Controls.Add(this.buttonGetFileTransferSetup);
            this.tabPageFactoringCompany.Controls.Add(this.checkBoxIncludeCarriersEmail);
            this.tabPageFactoringCompany.Controls.Add(this.checkBoxIncludeRepsEmail);
            this.tabPageFactoringCompany.Controls.Add(this.txtDaysBeforeDirectBill);
            this.tabPageFactoringCompany.Controls.Add(this.label292);
            this.tabPageFactoringCompany.Controls.Add(this.richTextBox1);
            this.tabPageFactoringCompany.Controls.Add(this.chkBoxAutoSendFactoredInvoices);
            // The group boxes carry their own child controls. Adding the box here is enough to
            // show those children whenever the box itself is visible.
            this.tabPageFactoringCompany.Controls.Add(this.groupBox37);
            this.tabPageFactoringCompany.Controls.Add(this.groupBox35);
            this.tabPageFactoringCompany.Controls.Add(this.groupBox34);
            this.tabPageFactoringCompany.Controls.Add(this.groupBox29);
            this.tabPageFactoringCompany.Controls.Add(this.button1);
            this.tabPageFactoringCompany.Controls.Add(this.btnViewFactoringCompanyList);
            this.tabPageFactoringCompany.Controls.Add(this.btnFactoringCompanySaveData);
            this.tabPageFactoringCompany.Controls.Add(this.txtFactoringCompanyZip);
            this.tabPageFactoringCompany.Controls.Add(this.label181);
            this.tabPageFactoringCompany.Controls.Add(this.label182);
            this.tabPageFactoringCompany.Controls.Add(this.groupBox33);
            this.tabPageFactoringCompany.Controls.Add(this.txtFactoringCompanyNumber);
            this.tabPageFactoringCompany.Controls.Add(this.label226);
            this.tabPageFactoringCompany.Controls.Add(this.txtFactoringCompanyEmail);
            this.tabPageFactoringCompany.Controls.Add(this.lblFactoringCompanyDB_ID);
            this.tabPageFactoringCompany.Controls.Add(this.label230);
            this.tabPageFactoringCompany.Controls.Add(this.txtFactoringCompanyPhone2);
            this.tabPageFactoringCompany.Controls.Add(this.label236);
            this.tabPageFactoringCompany.Controls.Add(this.txtFactoringCompanyPhone1);
            this.tabPageFactoringCompany.Controls.Add(this.label240);
            this.tabPageFactoringCompany.Controls.Add(this.txtFactoringCompanyState);
            this.tabPageFactoringCompany.Controls.Add(this.label241);
            this.tabPageFactoringCompany.Controls.Add(this.txtFactoringCompanyCity);
            this.tabPageFactoringCompany.Controls.Add(this.label242);
            this.tabPageFactoringCompany.Controls.Add(this.txtFactoringCompanyAddress);
            this.tabPageFactoringCompany.Controls.Add(this.label243);
            this.tabPageFactoringCompany.Controls.Add(this.txtFactoringCompanyDBA_Name);
            this.tabPageFactoringCompany.Controls.Add(this.label244);
            this.tabPageFactoringCompany.Controls.Add(this.txtFactoringCompanyName);
            this.tabPageFactoringCompany.Controls.Add(this.label245);
            this.tabPageFactoringCompany.Location = new System.Drawing.Point(4, 77);
            this.tabPageFactoringCompany.Name = "tabPageFactoringCompany";
            // A 3-pixel padding insets docked or auto-laid-out children from the page edge. It
            // does not move controls placed at fixed locations like those below.
            this.tabPageFactoringCompany.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFactoringCompany.Size = new System.Drawing.Size(1338, 563);
            // The page's position among the tabs comes from its place in the owning tab control's
            // TabPages collection, not from this TabIndex.
            this.tabPageFactoringCompany.TabIndex = 6;
            this.tabPageFactoringCompany.Text = "Factoring Company";
            // True lets the page paint the themed tab background instead of its own BackColor.
            this.tabPageFactoringCompany.UseVisualStyleBackColor = true;

            this.buttonViewLatestNoticeOfAssignment.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            // Popup style draws the button flat until the mouse moves over it. Because
            // UseVisualStyleBackColor is false, the GradientActiveCaption colour is painted rather
            // than the theme's button face.
            this.buttonViewLatestNoticeOfAssignment.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonViewLatestNoticeOfAssignment.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.buttonViewLatestNoticeOfAssignment.Location = new System.Drawing.Point(595, 565);
            this.buttonViewLatestNoticeOfAssignment.Name = "buttonViewLatestNoticeOfAssignment";
            this.buttonViewLatestNoticeOfAssignment.Size = new System.Drawing.Size(258, 36);
            this.buttonViewLatestNoticeOfAssignment.TabIndex = 539;
            this.buttonViewLatestNoticeOfAssignment.Text = "Click to View Latest Notice Of Assignment";
            this.buttonViewLatestNoticeOfAssignment.UseVisualStyleBackColor = false;
            // Click is raised by a mouse click and also by pressing Space or Enter while the
            // button has focus, so the handler runs for keyboard use too.
            this.buttonViewLatestNoticeOfAssignment.Click += new System.EventHandler(this.buttonViewLatestNoticeOfAssignment_Click);

            this.buttonUploadNoticeOfAssignment.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonUploadNoticeOfAssignment.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonUploadNoticeOfAssignment.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.buttonUploadNoticeOfAssignment.Location = new System.Drawing.Point(596, 524);
            this.buttonUploadNoticeOfAssignment.Name = "buttonUploadNoticeOfAssignment";
            this.buttonUploadNoticeOfAssignment.Size = new System.Drawing.Size(258, 36);
            this.buttonUploadNoticeOfAssignment.TabIndex = 538;
            this.buttonUploadNoticeOfAssignment.Text = "Click to upload Notice Of Assignment";
            this.buttonUploadNoticeOfAssignment.UseVisualStyleBackColor = false;
            // The upload and view buttons stack at Y 524 and Y 565, each 36 pixels tall, leaving a
            // 5-pixel gap between them.
            this.buttonUploadNoticeOfAssignment.Click += new System.EventHandler(this.buttonUploadNoticeOfAssignment_Click);

            this.buttonGetFileTransferSetup.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonGetFileTransferSetup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonGetFileTransferSetup.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.buttonGetFileTransferSetup.Location = new System.Drawing.Point(595, 308);
            this.buttonGetFileTransferSetup.Name = "buttonGetFileTransferSetup";
            this.buttonGetFileTransferSetup.Size = new System.Drawing.Size(258, 36);
            this.buttonGetFileTransferSetup.TabIndex = 537;
            this.buttonGetFileTransferSetup.Text = "Click to request File Transfer Credentials";
            this.buttonGetFileTransferSetup.UseVisualStyleBackColor = false;
            // The control's name starts with "button", but the handler's starts with "btn". If
            // either is renamed, this subscription must be updated to match, or the build fails on
            // a missing method.
            this.buttonGetFileTransferSetup.Click += new System.EventHandler(this.btnGetFileTransferSetup_Click);

            this.checkBoxIncludeCarriersEmail.AutoSize = true;
            this.checkBoxIncludeCarriersEmail.BackColor = System.Drawing.Color.Orange;
            this.checkBoxIncludeCarriersEmail.Font = new System.Drawing.Font("Franklin Gothic Heavy", 10F, System.Drawing.FontStyle.Bold);
            this.checkBoxIncludeCarriersEmail.Location = new System.Drawing.Point(595, 463);
            this.checkBoxIncludeCarriersEmail.Name = "checkBoxIncludeCarriersEmail";
            this.checkBoxIncludeCarriersEmail.Size = new System.Drawing.Size(195, 22);
            this.checkBoxIncludeCarriersEmail.TabIndex = 536;
            this.checkBoxIncludeCarriersEmail.Text = "Include Carrier's Email";
            // The two literals are joined at compile time. The \r\n splits the tooltip into two
            // lines when the pointer rests on the check box.
            this.toolTip1.SetToolTip(this.checkBoxIncludeCarriersEmail, "Auto include the carrier's email address when sending invoices for Factoring\r\n- u" +
        "sually, this would be added as a blind copy (BCC)");
            this.checkBoxIncludeCarriersEmail.UseVisualStyleBackColor = false;

            this.checkBoxIncludeRepsEmail.AutoSize = true;
            this.checkBoxIncludeRepsEmail.BackColor = System.Drawing.Color.Orange;
            this.checkBoxIncludeRepsEmail.Font = new System.Drawing.Font("Franklin Gothic Heavy", 10F, System.Drawing.FontStyle.Bold);
            // The two email options sit at Y 437 and 463, 26 pixels apart, with their Orange
            // background painted because UseVisualStyleBackColor is false.
            this.checkBoxIncludeRepsEmail.Location = new System.Drawing.Point(595, 437);
            this.checkBoxIncludeRepsEmail.Name = "checkBoxIncludeRepsEmail";
            this.checkBoxIncludeRepsEmail.Size = new System.Drawing.Size(257, 22);
            this.checkBoxIncludeRepsEmail.TabIndex = 535;
            this.checkBoxIncludeRepsEmail.Text = "Include Representative's Email";
            this.toolTip1.SetToolTip(this.checkBoxIncludeRepsEmail, "Auto include the representative's email address when sending invoices for Factori" +
        "ng");
            this.checkBoxIncludeRepsEmail.UseVisualStyleBackColor = false;

            this.txtDaysBeforeDirectBill.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtDaysBeforeDirectBill.Location = new System.Drawing.Point(811, 400);
            this.txtDaysBeforeDirectBill.Name = "txtDaysBeforeDirectBill";
            this.txtDaysBeforeDirectBill.Size = new System.Drawing.Size(47, 23);
            this.txtDaysBeforeDirectBill.TabIndex = 534;
            // The box starts with the text "25", but it is a plain TextBox, so nothing here limits
            // it to digits. Whatever reads it must parse the text itself.
            this.txtDaysBeforeDirectBill.Text = "25";
            this.txtDaysBeforeDirectBill.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // The box starts hidden, so it cannot take focus and is skipped by Tab, while its
            // caption label stays visible.
            this.txtDaysBeforeDirectBill.Visible = false;

            this.label292.AutoEllipsis = true;
            this.label292.AutoSize = true;
            this.label292.BackColor = System.Drawing.Color.LightGray;
            this.label292.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label292.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label292.Location = new System.Drawing.Point(596, 392);
            this.label292.Name = "label292";
            this.label292.Size = new System.Drawing.Size(208, 38);
            this.label292.TabIndex = 533;
            // The \r\n breaks the caption into two lines. With AutoSize on, the label grows to 38
            // pixels tall, about two 19-pixel lines, instead of the 20 used for single-line
            // captions.
            this.label292.Text = "Number of Days After Delivery\r\nThat The Factoring Will Accept:";

            this.richTextBox1.Location = new System.Drawing.Point(515, 201);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(334, 109);
            this.richTextBox1.TabIndex = 532;
            this.richTextBox1.Text = "Add Document List and ability to upload documents\n" +
                "\n" +
                "include: Notice of Assignment, Contract, Renewal Date";
            this.richTextBox1.Visible = false;

            this.chkBoxAutoSendFactoredInvoices.AutoSize = true;
            this.chkBoxAutoSendFactoredInvoices.BackColor = System.Drawing.Color.Orange;
            this.chkBoxAutoSendFactoredInvoices.Font = new System.Drawing.Font("Franklin Gothic Heavy", 10F, System.Drawing.FontStyle.Bold);
            this.chkBoxAutoSendFactoredInvoices.Location = new System.Drawing.Point(595, 350);
            this.chkBoxAutoSendFactoredInvoices.Name = "chkBoxAutoSendFactoredInvoices";
            this.chkBoxAutoSendFactoredInvoices.Size = new System.Drawing.Size(267, 22);
            this.chkBoxAutoSendFactoredInvoices.TabIndex = 527;
            this.chkBoxAutoSendFactoredInvoices.Text = "Auto Send Factored Invoices Off";
            this.chkBoxAutoSendFactoredInvoices.UseVisualStyleBackColor = false;
            this.chkBoxAutoSendFactoredInvoices.Visible = false;
            // CheckedChanged fires whether the user clicks the box or code sets Checked. Code that
            // loads saved state into the box will therefore also run the handler, even while the
            // box is hidden.
            this.chkBoxAutoSendFactoredInvoices.CheckedChanged += new System.EventHandler(this.chkBoxAutoSendFactoredInvoices_CheckedChanged);

            this.groupBox37.BackColor = System.Drawing.SystemColors.ActiveCaption;
            // The grid's location of 9, 34 is measured from the group box's corner, not the
            // page's, and it is shown or hidden together with the box.
            this.groupBox37.Controls.Add(this.dgvPartnerFactoringCompany);
            this.groupBox37.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox37.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.groupBox37.Location = new System.Drawing.Point(903, 36);
            this.groupBox37.Name = "groupBox37";
            this.groupBox37.Size = new System.Drawing.Size(515, 254);
            this.groupBox37.TabIndex = 531;
            this.groupBox37.TabStop = false;
            this.groupBox37.Text = "Select Factoring Company From List Below";
            this.groupBox37.Visible = false;

            // With user row adding off, the grid shows no blank new row at the bottom, so its row
            // count equals the number of data rows. With deleting off, pressing Delete does not
            // remove a row.
            this.dgvPartnerFactoringCompany.AllowUserToAddRows = false;
            this.dgvPartnerFactoringCompany.AllowUserToDeleteRows = false;
            this.dgvPartnerFactoringCompany.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPartnerFactoringCompany.Location = new System.Drawing.Point(9, 34);
            this.dgvPartnerFactoringCompany.Name = "dgvPartnerFactoringCompany";
            this.dgvPartnerFactoringCompany.Size = new System.Drawing.Size(498, 214);
            this.dgvPartnerFactoringCompany.TabIndex = 32;
            // CellContentClick fires only when the click lands on a cell's content, such as its
            // text or an embedded button, and not on the empty space around it. Its event
            // arguments carry the clicked row and column indexes.
            this.dgvPartnerFactoringCompany.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPartnerFactoringCompany_CellContentClick);

            this.groupBox35.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.groupBox35.Controls.Add(this.label246);
            this.groupBox35.Controls.Add(this.label251);
            this.groupBox35.Controls.Add(this.txtFactoringCompanyFactoringRate);
            this.groupBox35.Controls.Add(this.txtFactoringCompanyReserveRate);
            this.groupBox35.Controls.Add(this.label253);
            // GroupBox FlatStyle only changes how the frame and caption are drawn. The children
            // inside keep their own styles.
            this.groupBox35.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox35.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.groupBox35.Location = new System.Drawing.Point(997, 470);
            this.groupBox35.Name = "groupBox35";
            this.groupBox35.Size = new System.Drawing.Size(421, 92);
            this.groupBox35.TabIndex = 530;
            this.groupBox35.TabStop = false;
            this.groupBox35.Text = "Rates and/or Fees";
            // Starts hidden with its rate fields, so those fields cannot take focus until the box
            // is made visible.
            this.groupBox35.Visible = false;

            this.label246.AutoSize = true;
            this.label246.BackColor = System.Drawing.Color.LightGray;
            this.label246.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label246.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label246.Location = new System.Drawing.Point(11, 29);
            this.label246.Name = "label246";
            this.label246.Size = new System.Drawing.Size(277, 18);
            this.label246.TabIndex = 496;
            this.label246.Text = "Only enter information that applies to this company";

            this.label251.AutoEllipsis = true;
            this.label251.AutoSize = true;
            this.label251.BackColor = System.Drawing.Color.LightGray;
            this.label251.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label251.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label251.Location = new System.Drawing.Point(11, 57);
            this.label251.Name = "label251";
            this.label251.Size = new System.Drawing.Size(130, 20);
            this.label251.TabIndex = 493;
            this.label251.Text = "Factoring Rate (%):";

            // Upper casing only affects letters. The rate boxes are plain TextBoxes, so values
            // such as 3.5 are accepted as typed, and nothing here checks that they are numbers.
            this.txtFactoringCompanyFactoringRate.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFactoringCompanyFactoringRate.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtFactoringCompanyFactoringRate.Location = new System.Drawing.Point(147, 55);
            this.txtFactoringCompanyFactoringRate.Name = "txtFactoringCompanyFactoringRate";
            this.txtFactoringCompanyFactoringRate.Size = new System.Drawing.Size(70, 23);
            // Children's TabIndex values only order them inside this group box: factoring rate 16,
            // then reserve rate 17, left to right.
            this.txtFactoringCompanyFactoringRate.TabIndex = 16;
            this.txtFactoringCompanyFactoringRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.txtFactoringCompanyReserveRate.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFactoringCompanyReserveRate.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtFactoringCompanyReserveRate.Location = new System.Drawing.Point(343, 55);
            this.txtFactoringCompanyReserveRate.Name = "txtFactoringCompanyReserveRate";
            this.txtFactoringCompanyReserveRate.Size = new System.Drawing.Size(70, 23);
            this.txtFactoringCompanyReserveRate.TabIndex = 17;
            this.txtFactoringCompanyReserveRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label253.AutoEllipsis = true;
            this.label253.AutoSize = true;
            this.label253.BackColor = System.Drawing.Color.LightGray;
            this.label253.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label253.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label253.Location = new System.Drawing.Point(220, 57);
            this.label253.Name = "label253";
            this.label253.Size = new System.Drawing.Size(117, 20);
            this.label253.TabIndex = 495;
            this.label253.Text = "Reserve Rate (%):";

            this.groupBox34.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.groupBox34.Controls.Add(this.txtFactoringCompanyIntergrationSite);
            this.groupBox34.Controls.Add(this.label288);
            this.groupBox34.Controls.Add(this.label250);
            this.groupBox34.Controls.Add(this.txtFactoringCompanyIntergrationCompanyCode);
            this.groupBox34.Controls.Add(this.label247);
            this.groupBox34.Controls.Add(this.label248);
            this.groupBox34.Controls.Add(this.txtFactoringCompanyIntergrationUserName);
            this.groupBox34.Controls.Add(this.txtFactoringCompanyIntergrationPassword);
            this.groupBox34.Controls.Add(this.label249);
            this.groupBox34.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox34.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.groupBox34.Location = new System.Drawing.Point(995, 296);
            this.groupBox34.Name = "groupBox34";
            this.groupBox34.Size = new System.Drawing.Size(421, 155);
            this.groupBox34.TabIndex = 529;
            this.groupBox34.TabStop = false;
            this.groupBox34.Text = "Intergration Information";
            this.groupBox34.Visible = false;

            // Inside this group, Tab visits the controls by index: user name 16, password 17,
            // company code 18 and site 499. This matches their top-to-bottom rows at Y 53, 78, 103
            // and 128.
            this.txtFactoringCompanyIntergrationSite.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtFactoringCompanyIntergrationSite.Location = new System.Drawing.Point(128, 128);
            this.txtFactoringCompanyIntergrationSite.Name = "txtFactoringCompanyIntergrationSite";
            this.txtFactoringCompanyIntergrationSite.Size = new System.Drawing.Size(281, 23);
            this.txtFactoringCompanyIntergrationSite.TabIndex = 499;
            this.txtFactoringCompanyIntergrationSite.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label288.AutoEllipsis = true;
            this.label288.AutoSize = true;
            this.label288.BackColor = System.Drawing.Color.LightGray;
            this.label288.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label288.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label288.Location = new System.Drawing.Point(13, 130);
            this.label288.Name = "label288";
            this.label288.Size = new System.Drawing.Size(112, 20);
            this.label288.TabIndex = 500;
            this.label288.Text = "Integration Site:";

            this.label250.AutoSize = true;
            this.label250.BackColor = System.Drawing.Color.LightGray;
            this.label250.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label250.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label250.Location = new System.Drawing.Point(13, 31);
            this.label250.Name = "label250";
            this.label250.Size = new System.Drawing.Size(277, 18);
            this.label250.TabIndex = 498;
            this.label250.Text = "Only enter information that applies to this company";

            this.txtFactoringCompanyIntergrationCompanyCode.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtFactoringCompanyIntergrationCompanyCode.Location = new System.Drawing.Point(128, 103);
            this.txtFactoringCompanyIntergrationCompanyCode.Name = "txtFactoringCompanyIntergrationCompanyCode";
            this.txtFactoringCompanyIntergrationCompanyCode.Size = new System.Drawing.Size(281, 23);
            this.txtFactoringCompanyIntergrationCompanyCode.TabIndex = 18;
            this.txtFactoringCompanyIntergrationCompanyCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label247.AutoEllipsis = true;
            this.label247.AutoSize = true;
            this.label247.BackColor = System.Drawing.Color.LightGray;
            this.label247.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label247.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label247.Location = new System.Drawing.Point(13, 55);
            this.label247.Name = "label247";
            this.label247.Size = new System.Drawing.Size(82, 20);
            this.label247.TabIndex = 493;
            this.label247.Text = "User Name:";

            this.label248.AutoEllipsis = true;
            this.label248.AutoSize = true;
            this.label248.BackColor = System.Drawing.Color.LightGray;
            this.label248.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label248.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label248.Location = new System.Drawing.Point(13, 105);
            this.label248.Name = "label248";
            this.label248.Size = new System.Drawing.Size(109, 20);
            this.label248.TabIndex = 497;
            this.label248.Text = "Company Code:";

            this.txtFactoringCompanyIntergrationUserName.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtFactoringCompanyIntergrationUserName.Location = new System.Drawing.Point(128, 53);
            this.txtFactoringCompanyIntergrationUserName.Name = "txtFactoringCompanyIntergrationUserName";
            this.txtFactoringCompanyIntergrationUserName.Size = new System.Drawing.Size(281, 23);
            // This box sets no TextAlign, so its text is left-aligned, while the password, code
            // and site boxes below are centred.
            this.txtFactoringCompanyIntergrationUserName.TabIndex = 16;

            this.txtFactoringCompanyIntergrationPassword.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtFactoringCompanyIntergrationPassword.Location = new System.Drawing.Point(128, 78);
            this.txtFactoringCompanyIntergrationPassword.Name = "txtFactoringCompanyIntergrationPassword";
            this.txtFactoringCompanyIntergrationPassword.Size = new System.Drawing.Size(281, 23);
            this.txtFactoringCompanyIntergrationPassword.TabIndex = 17;
            this.txtFactoringCompanyIntergrationPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label249.AutoEllipsis = true;
            this.label249.AutoSize = true;
            this.label249.BackColor = System.Drawing.Color.LightGray;
            this.label249.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label249.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label249.Location = new System.Drawing.Point(13, 80);
            this.label249.Name = "label249";
            this.label249.Size = new System.Drawing.Size(75, 20);
            this.label249.TabIndex = 495;
            this.label249.Text = "Password:";

            this.groupBox29.BackColor = System.Drawing.SystemColors.ActiveCaption;
            // The check box is added first, so it sits on top of the z-order among this group's
            // children.
            this.groupBox29.Controls.Add(this.checkBoxAddressIsTheSame);
            this.groupBox29.Controls.Add(this.txtFactoringCompanyNOA_Address);
            this.groupBox29.Controls.Add(this.label172);
            this.groupBox29.Controls.Add(this.label173);
            this.groupBox29.Controls.Add(this.txtFactoringCompanyNOA_Zip);
            this.groupBox29.Controls.Add(this.txtFactoringCompanyNOA_City);
            this.groupBox29.Controls.Add(this.label174);
            this.groupBox29.Controls.Add(this.label175);
            this.groupBox29.Controls.Add(this.txtFactoringCompanyNOA_State);
            this.groupBox29.Controls.Add(this.txtFactoringCompanyNOA_Email);
            this.groupBox29.Controls.Add(this.label176);
            this.groupBox29.Controls.Add(this.label180);
            this.groupBox29.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox29.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.groupBox29.Location = new System.Drawing.Point(29, 264);
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.Size = new System.Drawing.Size(475, 158);
            this.groupBox29.TabIndex = 528;
            this.groupBox29.TabStop = false;
            this.groupBox29.Text = "Notice of Assignment (NOA) Address";
            this.groupBox29.Visible = false;

            this.checkBoxAddressIsTheSame.AutoSize = true;
            this.checkBoxAddressIsTheSame.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.checkBoxAddressIsTheSame.Location = new System.Drawing.Point(93, 25);
            this.checkBoxAddressIsTheSame.Name = "checkBoxAddressIsTheSame";
            this.checkBoxAddressIsTheSame.Size = new System.Drawing.Size(317, 22);
            this.checkBoxAddressIsTheSame.TabIndex = 474;
            this.checkBoxAddressIsTheSame.Text = "Click here if the address is the same as above";
            this.checkBoxAddressIsTheSame.UseVisualStyleBackColor = true;
            // CheckedChanged fires both when the box is ticked and when it is cleared, and also
            // when code sets Checked. The handler has to read Checked to know which way it
            // changed.
            this.checkBoxAddressIsTheSame.CheckedChanged += new System.EventHandler(this.checkBoxAddressIsTheSame_CheckedChanged);

            this.txtFactoringCompanyNOA_Address.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFactoringCompanyNOA_Address.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtFactoringCompanyNOA_Address.Location = new System.Drawing.Point(93, 54);
            this.txtFactoringCompanyNOA_Address.Name = "txtFactoringCompanyNOA_Address";
            this.txtFactoringCompanyNOA_Address.Size = new System.Drawing.Size(331, 23);
            // Tab moves through the notice-of-assignment fields as address 7, city 8, state 9, zip
            // 10 and email 14. The check box at 474 comes last, even though it sits above them
            // all.
            this.txtFactoringCompanyNOA_Address.TabIndex = 7;

            this.label172.AutoEllipsis = true;
            this.label172.AutoSize = true;
            this.label172.BackColor = System.Drawing.Color.LightGray;
            this.label172.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label172.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label172.Location = new System.Drawing.Point(5, 56);
            this.label172.Name = "label172";
            this.label172.Size = new System.Drawing.Size(65, 20);
            this.label172.TabIndex = 469;
            this.label172.Text = "Address:";

            this.label173.AutoEllipsis = true;
            this.label173.AutoSize = true;
            this.label173.BackColor = System.Drawing.Color.LightGray;
            this.label173.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label173.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label173.Location = new System.Drawing.Point(6, 81);
            this.label173.Name = "label173";
            this.label173.Size = new System.Drawing.Size(38, 20);
            this.label173.TabIndex = 470;
            this.label173.Text = "City:";

            // Zip here is uppercased and centred like state, whereas the owner zip box sets no
            // casing.
            this.txtFactoringCompanyNOA_Zip.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFactoringCompanyNOA_Zip.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtFactoringCompanyNOA_Zip.Location = new System.Drawing.Point(372, 79);
            this.txtFactoringCompanyNOA_Zip.Name = "txtFactoringCompanyNOA_Zip";
            this.txtFactoringCompanyNOA_Zip.Size = new System.Drawing.Size(52, 23);
            this.txtFactoringCompanyNOA_Zip.TabIndex = 10;
            this.txtFactoringCompanyNOA_Zip.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.txtFactoringCompanyNOA_City.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFactoringCompanyNOA_City.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtFactoringCompanyNOA_City.Location = new System.Drawing.Point(93, 79);
            this.txtFactoringCompanyNOA_City.Name = "txtFactoringCompanyNOA_City";
            this.txtFactoringCompanyNOA_City.Size = new System.Drawing.Size(161, 23);
            this.txtFactoringCompanyNOA_City.TabIndex = 8;

            this.label174.AutoEllipsis = true;
            this.label174.AutoSize = true;
            this.label174.BackColor = System.Drawing.Color.LightGray;
            this.label174.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label174.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label174.Location = new System.Drawing.Point(336, 81);
            this.label174.Name = "label174";
            this.label174.Size = new System.Drawing.Size(34, 20);
            this.label174.TabIndex = 473;
            this.label174.Text = "Zip:";

            this.label175.AutoEllipsis = true;
            this.label175.AutoSize = true;
            this.label175.BackColor = System.Drawing.Color.LightGray;
            this.label175.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label175.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label175.Location = new System.Drawing.Point(255, 81);
            this.label175.Name = "label175";
            this.label175.Size = new System.Drawing.Size(47, 20);
            this.label175.TabIndex = 471;
            this.label175.Text = "State:";

            this.txtFactoringCompanyNOA_State.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFactoringCompanyNOA_State.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtFactoringCompanyNOA_State.Location = new System.Drawing.Point(303, 79);
            this.txtFactoringCompanyNOA_State.Name = "txtFactoringCompanyNOA_State";
            this.txtFactoringCompanyNOA_State.Size = new System.Drawing.Size(31, 23);
            this.txtFactoringCompanyNOA_State.TabIndex = 9;
            this.txtFactoringCompanyNOA_State.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.txtFactoringCompanyNOA_Email.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtFactoringCompanyNOA_Email.Location = new System.Drawing.Point(93, 113);
            this.txtFactoringCompanyNOA_Email.Name = "txtFactoringCompanyNOA_Email";
            this.txtFactoringCompanyNOA_Email.Size = new System.Drawing.Size(331, 23);
            this.txtFactoringCompanyNOA_Email.TabIndex = 14;

            this.label176.AutoEllipsis = true;
            this.label176.AutoSize = true;
            this.label176.BackColor = System.Drawing.Color.LightGray;
            this.label176.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label176.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label176.Location = new System.Drawing.Point(9, 115);
            this.label176.Name = "label176";
            this.label176.Size = new System.Drawing.Size(50, 20);
            this.label176.TabIndex = 85;
            this.label176.Text = "Email:";

            this.label180.AutoEllipsis = true;
            this.label180.AutoSize = true;
            this.label180.BackColor = System.Drawing.Color.LightGray;
            this.label180.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label180.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label180.Location = new System.Drawing.Point(6, 132);
            this.label180.Name = "label180";
            this.label180.Size = new System.Drawing.Size(78, 20);
            this.label180.TabIndex = 69;
            this.label180.Text = "Full Name:";
            // Starts hidden, so it takes no space visually and never shows over the email box
            // above it unless Visible is set later.
            this.label180.Visible = false;

            this.button1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.button1.Location = new System.Drawing.Point(585, 110);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(227, 51);
            this.button1.TabIndex = 513;
            this.button1.Text = "Click To Change Factoring Company (From List)";
            this.button1.UseVisualStyleBackColor = false;
            // Both this button and btnViewFactoringCompanyList subscribe the same handler, so
            // either click runs the same code, and the handler can tell them apart only through
            // its sender argument. Both buttons also carry TabIndex 513.
            this.button1.Click += new System.EventHandler(this.btnViewFactoringCompanyList_Click);

            this.btnViewFactoringCompanyList.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnViewFactoringCompanyList.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnViewFactoringCompanyList.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.btnViewFactoringCompanyList.Location = new System.Drawing.Point(585, 53);
            this.btnViewFactoringCompanyList.Name = "btnViewFactoringCompanyList";
            this.btnViewFactoringCompanyList.Size = new System.Drawing.Size(227, 51);
            this.btnViewFactoringCompanyList.TabIndex = 513;
            this.btnViewFactoringCompanyList.Text = "Click To View And Select From Factoring Company List";
            this.btnViewFactoringCompanyList.UseVisualStyleBackColor = false;
            this.btnViewFactoringCompanyList.Click += new System.EventHandler(this.btnViewFactoringCompanyList_Click);

            // Bottom and Right anchoring keeps the button's distance to the page's lower-right
            // corner fixed as the page resizes, so it moves with that corner instead of staying at
            // a fixed top-left position.
            this.btnFactoringCompanySaveData.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnFactoringCompanySaveData.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnFactoringCompanySaveData.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFactoringCompanySaveData.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.btnFactoringCompanySaveData.Location = new System.Drawing.Point(1189, 635);
            this.btnFactoringCompanySaveData.Name = "btnFactoringCompanySaveData";
            this.btnFactoringCompanySaveData.Size = new System.Drawing.Size(227, 36);
            this.btnFactoringCompanySaveData.TabIndex = 514;
            this.btnFactoringCompanySaveData.Text = "Save Factoring Company Data";
            this.btnFactoringCompanySaveData.UseVisualStyleBackColor = false;
            this.btnFactoringCompanySaveData.Click += new System.EventHandler(this.btnFactoringCompanySaveData_Click);

            this.txtFactoringCompanyZip.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFactoringCompanyZip.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtFactoringCompanyZip.Location = new System.Drawing.Point(452, 163);
            this.txtFactoringCompanyZip.Name = "txtFactoringCompanyZip";
            this.txtFactoringCompanyZip.Size = new System.Drawing.Size(52, 23);
            this.txtFactoringCompanyZip.TabIndex = 508;
            this.txtFactoringCompanyZip.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // The zip box and its Zip caption both start hidden, so neither shows nor takes focus
            // at first.
            this.txtFactoringCompanyZip.Visible = false;

            this.label181.AutoEllipsis = true;
            this.label181.AutoSize = true;
            this.label181.BackColor = System.Drawing.Color.LightGray;
            this.label181.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label181.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label181.Location = new System.Drawing.Point(414, 165);
            this.label181.Name = "label181";
            this.label181.Size = new System.Drawing.Size(34, 20);
            this.label181.TabIndex = 526;
            this.label181.Text = "Zip:";
            this.label181.Visible = false;

            this.label182.AutoEllipsis = true;
            this.label182.AutoSize = true;
            this.label182.BackColor = System.Drawing.Color.LightGray;
            this.label182.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label182.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
            this.label182.Location = new System.Drawing.Point(26, 51);
            this.label182.Name = "label182";
            this.label182.Size = new System.Drawing.Size(67, 26);
            this.label182.TabIndex = 525;
            this.label182.Text = "Active";
            // The Active caption, in the larger 14-point Heavy font, also starts hidden.
            this.label182.Visible = false;

            this.groupBox33.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.groupBox33.Controls.Add(this.label222);
            this.groupBox33.Controls.Add(this.txtFactoringCompanyContactEmail);
            this.groupBox33.Controls.Add(this.txtFactoringCompanyContactPhone);
            this.groupBox33.Controls.Add(this.label223);
            this.groupBox33.Controls.Add(this.label224);
            this.groupBox33.Controls.Add(this.txtFactoringCompanyContactName);
            this.groupBox33.Controls.Add(this.txtFactoringCompanyContactTitle);
            this.groupBox33.Controls.Add(this.label225);
            this.groupBox33.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox33.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.groupBox33.Location = new System.Drawing.Point(29, 438);
            this.groupBox33.Name = "groupBox33";
            this.groupBox33.Size = new System.Drawing.Size(475, 122);
            this.groupBox33.TabIndex = 512;
            this.groupBox33.TabStop = false;
            this.groupBox33.Text = "Contact Person Or Representative Information";
            // Hidden at start with all its contact fields.
            this.groupBox33.Visible = false;

            this.label222.AutoEllipsis = true;
            this.label222.AutoSize = true;
            this.label222.BackColor = System.Drawing.Color.LightGray;
            this.label222.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label222.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label222.Location = new System.Drawing.Point(13, 89);
            this.label222.Name = "label222";
            this.label222.Size = new System.Drawing.Size(50, 20);
            this.label222.TabIndex = 499;
            this.label222.Text = "Email:";

            this.txtFactoringCompanyContactEmail.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtFactoringCompanyContactEmail.Location = new System.Drawing.Point(87, 87);
            this.txtFactoringCompanyContactEmail.Name = "txtFactoringCompanyContactEmail";
            this.txtFactoringCompanyContactEmail.Size = new System.Drawing.Size(322, 23);
            // Within the contact group, Tab reaches the phone at 18 before the email at 19,
            // matching the phone row at Y 61 above the email row at Y 87.
            this.txtFactoringCompanyContactEmail.TabIndex = 19;

            this.txtFactoringCompanyContactPhone.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFactoringCompanyContactPhone.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.txtFactoringCompanyContactPhone.Location = new System.Drawing.Point(301, 61);
            this.txtFactoringCompanyContactPhone.Name = "txtFactoringCompanyContactPhone";
            this.txtFactoringCompanyContactPhone.Size = new System.Drawing.Size(108, 23);
            this.txtFactoringCompanyContactPhone.TabIndex = 18;
            // The phone box is uppercased and centred. Its caption ends at 245 + 53 = 298, three
            // pixels before the box at 301.
            this.txtFactoringCompanyContactPhone.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label223.AutoEllipsis = true;
            this.label223.AutoSize = true;
            this.label223.BackColor = System.Drawing.Color.LightGray;
            this.label223.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label223.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label223.Location = new System.Drawing.Point(13, 37);
            this.label223.Name = "label223";
            this.label223.Size = new System.Drawing.Size(50, 20);
            this.label223.TabIndex = 493;
            this.label223.Text = "Name:";

            this.label224.AutoEllipsis = true;
            this.label224.AutoSize = true;
            this.label224.BackColor = System.Drawing.Color.LightGray;
            this.label224.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label224.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label224.Location = new System.Drawing.Point(245, 63);
            this.label224.Name = "label224";
            this.label224.Size = new System.Drawing.Size(53, 20);
            this.label224.TabIndex = 497;
            this.label224.Text = "Phone:";

            // Contact names are uppercased as typed, like the owner name fields.
            this.txtFactoringCompanyContactName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        }
    }
}
