/*
 * Lays out two parts of the Setup screen's full-setup tabs: the dispatcher detail fields (name,
 * address, phones, emails, birth date and age), and the whole Trucks page with its group boxes,
 * lists and buttons. It places, sizes and styles each control, gives captions and combo lists
 * their starting text, adds the Trucks page's children to the page, panel and group boxes, and
 * hooks control events to the form's handler methods. It only assigns properties on control fields
 * that must already exist, and every handler is attached with +=, so a second call would make each
 * wired handler run twice per event. The Trucks page Text set here feeds the title that
 * tabControlFullSetup_Selected builds, and the controls placed past the page's bottom and right
 * edges can only be reached through the AutoScroll the constructor turns on. Nullable annotations
 * are off for this file, so the control fields raise no null warnings.
 */
#nullable disable
namespace ELNEBEX.UI
{
    partial class frmQuickSetup
    {
        /// <summary>
        /// Every control field must already be constructed, or this throws.
        /// </summary>
        private void InitializeDispatcherDetailsAndTrucksTab()
        {
// Leave fires when focus moves off the dispatcher number box, by Tab or by a click elsewhere, so
// its handler runs once per exit rather than on each keystroke. This method sets no other property
// of that box.
txtDispatcherNumber.Leave += new System.EventHandler(this.txtDispatcherNumber_Leave); 
      
      
            // AutoSize makes the label resize to its text at run time, so the Size set below is
            // only the measured size of this caption. The 14-point heavy type matches the
            // Active/Inactive caption on the Trucks page, set apart from the 10-point captions
            // around it.
            this.label87.AutoEllipsis = true;
            this.label87.AutoSize = true;
            this.label87.BackColor = System.Drawing.Color.LightGray;
            this.label87.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label87.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
            // At (138, 83), the caption sits just above the first-name box at y 117, which is the
            // top of the dispatcher field column.
            this.label87.Location = new System.Drawing.Point(138, 83);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(187, 26);
            this.label87.TabIndex = 508;
            this.label87.Text = "Dispatcher Number:";
            // 
            // mtxtDispatcherDOB
            // 
            this.mtxtDispatcherDOB.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // 135 + 96 ends the box at x 231, 10 px before the Age caption at 241, so date of
            // birth, age and the adult/minor caption share one row at y 458 to 460.
            this.mtxtDispatcherDOB.Location = new System.Drawing.Point(135, 458);
            // Each 0 in the mask demands a digit, so a complete entry is exactly eight digits. The
            // slash is the mask's date separator, which the control shows using the separator of
            // the current culture rather than a fixed character.
            this.mtxtDispatcherDOB.Mask = "00/00/0000";
            this.mtxtDispatcherDOB.Name = "mtxtDispatcherDOB";
            this.mtxtDispatcherDOB.Size = new System.Drawing.Size(96, 23);
            this.mtxtDispatcherDOB.TabIndex = 507;
            this.mtxtDispatcherDOB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // With ValidatingType set to DateTime, the control tries to parse its text as a
            // DateTime when it validates and reports the result through TypeValidationCompleted.
            // Parsing follows the current culture, so whether the first pair reads as month or day
            // depends on the machine's settings. This method wires no Leave handler to this box,
            // unlike the truck expiry dates.
            this.mtxtDispatcherDOB.ValidatingType = typeof(System.DateTime);
            // 
            // lblDispatcherAdultMinor
            // 
            this.lblDispatcherAdultMinor.AutoEllipsis = true;
            // AutoSize lets this caption widen or narrow to whatever text it is given, so a longer
            // value than the starting caption does not get cut off.
            this.lblDispatcherAdultMinor.AutoSize = true;
            this.lblDispatcherAdultMinor.BackColor = System.Drawing.Color.LightGray;
            this.lblDispatcherAdultMinor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // The long Font form names the Point unit and character set explicitly; the
            // two-argument form used on other controls also measures in points, so both give the
            // same 10-point type.
            this.lblDispatcherAdultMinor.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // x 321 leaves 4 px after the age box, which ends at 281 + 36 = 317.
            this.lblDispatcherAdultMinor.Location = new System.Drawing.Point(321, 460);
            this.lblDispatcherAdultMinor.Name = "lblDispatcherAdultMinor";
            this.lblDispatcherAdultMinor.Size = new System.Drawing.Size(85, 20);
            this.lblDispatcherAdultMinor.TabIndex = 506;
            this.lblDispatcherAdultMinor.Text = "AdultMinor:";
            // 
            // txtDispatcherAge
            // 
            this.txtDispatcherAge.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The age box runs from x 281 to 317, between the Age caption ending at 241 + 38 = 279
            // and the adult/minor caption at 321; centered text keeps a short number in the middle
            // of the narrow box.
            this.txtDispatcherAge.Location = new System.Drawing.Point(281, 458);
            this.txtDispatcherAge.Name = "txtDispatcherAge";
            this.txtDispatcherAge.Size = new System.Drawing.Size(36, 23);
            this.txtDispatcherAge.TabIndex = 505;
            this.txtDispatcherAge.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label88
            // 
            this.label88.AutoEllipsis = true;
            this.label88.AutoSize = true;
            this.label88.BackColor = System.Drawing.Color.LightGray;
            this.label88.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label88.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label88.Location = new System.Drawing.Point(241, 460);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(38, 20);
            this.label88.TabIndex = 504;
            this.label88.Text = "Age:";
            // 
            // label89
            // 
            this.label89.AutoEllipsis = true;
            this.label89.AutoSize = true;
            this.label89.BackColor = System.Drawing.Color.LightGray;
            this.label89.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label89.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The caption spans x 35 to 35 + 94 = 129, ending 6 px before the date-of-birth box at
            // 135.
            this.label89.Location = new System.Drawing.Point(35, 460);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(94, 20);
            this.label89.TabIndex = 503;
            this.label89.Text = "Date of Birth:";
            // 
            // txtDispatcherCellPhone2
            // 
            this.txtDispatcherCellPhone2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // Upper casing converts letters as they are typed; digits and punctuation in a phone
            // number pass through unchanged.
            this.txtDispatcherCellPhone2.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 331 + 126 ends the box at x 457, the same right edge as the name, address, zip and
            // email boxes, so the column lines up on the right.
            this.txtDispatcherCellPhone2.Location = new System.Drawing.Point(331, 339);
            this.txtDispatcherCellPhone2.Name = "txtDispatcherCellPhone2";
            this.txtDispatcherCellPhone2.Size = new System.Drawing.Size(126, 23);
            this.txtDispatcherCellPhone2.TabIndex = 487;
            // 
            // label90
            // 
            this.label90.AutoEllipsis = true;
            this.label90.AutoSize = true;
            this.label90.BackColor = System.Drawing.Color.LightGray;
            this.label90.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label90.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The Cell 2 caption starts at x 275, 7 px after the first cell box, which ends at 134
            // + 134 = 268, so both phone numbers sit on the row at y 339.
            this.label90.Location = new System.Drawing.Point(275, 341);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(50, 20);
            this.label90.TabIndex = 502;
            this.label90.Text = "Cell 2:";
            // 
            // txtDispatcherEmail2
            // 
            this.txtDispatcherEmail2.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The email boxes set no CharacterCasing, so addresses keep the case they are typed
            // in, while the name, address, city, state and phone boxes force upper case.
            this.txtDispatcherEmail2.Location = new System.Drawing.Point(134, 403);
            this.txtDispatcherEmail2.Name = "txtDispatcherEmail2";
            this.txtDispatcherEmail2.Size = new System.Drawing.Size(323, 23);
            this.txtDispatcherEmail2.TabIndex = 489;
            // 
            // label91
            // 
            this.label91.AutoEllipsis = true;
            this.label91.AutoSize = true;
            this.label91.BackColor = System.Drawing.Color.LightGray;
            this.label91.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label91.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label91.Location = new System.Drawing.Point(65, 403);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(62, 20);
            this.label91.TabIndex = 501;
            this.label91.Text = "Email 2:";
            // 
            // txtDispatcherEmail1
            // 
            this.txtDispatcherEmail1.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Email 1 sits at y 372 and Email 2 at y 403, 31 px apart; both are 323 px wide from x
            // 134, ending at the shared edge 457.
            this.txtDispatcherEmail1.Location = new System.Drawing.Point(134, 372);
            this.txtDispatcherEmail1.Name = "txtDispatcherEmail1";
            this.txtDispatcherEmail1.Size = new System.Drawing.Size(323, 23);
            this.txtDispatcherEmail1.TabIndex = 488;
            // 
            // label92
            // 
            this.label92.AutoEllipsis = true;
            this.label92.AutoSize = true;
            this.label92.BackColor = System.Drawing.Color.LightGray;
            this.label92.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label92.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label92.Location = new System.Drawing.Point(65, 372);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(62, 20);
            this.label92.TabIndex = 500;
            this.label92.Text = "Email 1:";
            // 
            // txtDispatcherCellPhone1
            // 
            this.txtDispatcherCellPhone1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDispatcherCellPhone1.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDispatcherCellPhone1.Location = new System.Drawing.Point(134, 339);
            this.txtDispatcherCellPhone1.Name = "txtDispatcherCellPhone1";
            this.txtDispatcherCellPhone1.Size = new System.Drawing.Size(134, 23);
            this.txtDispatcherCellPhone1.TabIndex = 486;
            // 
            // lblDispatcherDB_ID
            // 
            this.lblDispatcherDB_ID.AutoEllipsis = true;
            // This label is hidden and placed at (895, 60), away from the field column. A hidden
            // label still holds Text that code can assign and read, and nothing in this method
            // makes it visible.
            this.lblDispatcherDB_ID.AutoSize = true;
            this.lblDispatcherDB_ID.BackColor = System.Drawing.Color.LightGray;
            this.lblDispatcherDB_ID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDispatcherDB_ID.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDispatcherDB_ID.Location = new System.Drawing.Point(895, 60);
            this.lblDispatcherDB_ID.Name = "lblDispatcherDB_ID";
            this.lblDispatcherDB_ID.Size = new System.Drawing.Size(50, 20);
            this.lblDispatcherDB_ID.TabIndex = 499;
            this.lblDispatcherDB_ID.Text = "Cell 1:";
            this.lblDispatcherDB_ID.Visible = false;
            // 
            // label93
            // 
            this.label93.AutoEllipsis = true;
            this.label93.AutoSize = true;
            this.label93.BackColor = System.Drawing.Color.LightGray;
            this.label93.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label93.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label93.Location = new System.Drawing.Point(65, 341);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(50, 20);
            this.label93.TabIndex = 498;
            this.label93.Text = "Cell 1:";
            // 
            // lblDispatcherFullAddress
            // 
            this.lblDispatcherFullAddress.AutoEllipsis = true;
            this.lblDispatcherFullAddress.AutoSize = true;
            this.lblDispatcherFullAddress.BackColor = System.Drawing.Color.LightGray;
            this.lblDispatcherFullAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDispatcherFullAddress.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The caption sits at y 285, under the city, state and zip row at y 255.
            this.lblDispatcherFullAddress.Location = new System.Drawing.Point(50, 285);
            this.lblDispatcherFullAddress.Name = "lblDispatcherFullAddress";
            this.lblDispatcherFullAddress.Size = new System.Drawing.Size(93, 20);
            this.lblDispatcherFullAddress.TabIndex = 497;
            this.lblDispatcherFullAddress.Text = "Full Address:";
            // 
            // txtDispatcherZip
            // 
            this.txtDispatcherZip.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The zip box runs from x 405 to 405 + 52 = 457, closing the row at the shared right
            // edge. It sets no casing, so letters typed in it keep their case.
            this.txtDispatcherZip.Location = new System.Drawing.Point(405, 255);
            this.txtDispatcherZip.Name = "txtDispatcherZip";
            this.txtDispatcherZip.Size = new System.Drawing.Size(52, 23);
            this.txtDispatcherZip.TabIndex = 485;
            // 
            // label94
            // 
            this.label94.AutoEllipsis = true;
            this.label94.AutoSize = true;
            this.label94.BackColor = System.Drawing.Color.LightGray;
            this.label94.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label94.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label94.Location = new System.Drawing.Point(369, 257);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(34, 20);
            this.label94.TabIndex = 496;
            this.label94.Text = "Zip:";
            // 
            // txtDispatcherState
            // 
            this.txtDispatcherState.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // Upper casing plus a 36 px centered box fit a short code typed in either case; the
            // box runs from 331 to 367, just before the Zip caption at 369.
            this.txtDispatcherState.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDispatcherState.Location = new System.Drawing.Point(331, 255);
            this.txtDispatcherState.Name = "txtDispatcherState";
            this.txtDispatcherState.Size = new System.Drawing.Size(36, 23);
            this.txtDispatcherState.TabIndex = 484;
            this.txtDispatcherState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label95
            // 
            this.label95.AutoEllipsis = true;
            this.label95.AutoSize = true;
            this.label95.BackColor = System.Drawing.Color.LightGray;
            this.label95.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label95.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label95.Location = new System.Drawing.Point(285, 257);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(47, 20);
            this.label95.TabIndex = 495;
            this.label95.Text = "State:";
            // 
            // txtDispatcherCity
            // 
            this.txtDispatcherCity.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDispatcherCity.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The city box spans x 134 to 134 + 145 = 279, then the State caption starts at 285
            // and its box at 331, so city, state and zip fill one row.
            this.txtDispatcherCity.Location = new System.Drawing.Point(134, 255);
            this.txtDispatcherCity.Name = "txtDispatcherCity";
            this.txtDispatcherCity.Size = new System.Drawing.Size(145, 23);
            this.txtDispatcherCity.TabIndex = 483;
            // 
            // label96
            // 
            this.label96.AutoEllipsis = true;
            this.label96.AutoSize = true;
            this.label96.BackColor = System.Drawing.Color.LightGray;
            this.label96.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label96.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label96.Location = new System.Drawing.Point(89, 257);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(38, 20);
            this.label96.TabIndex = 494;
            this.label96.Text = "City:";
            // 
            // txtDispatcherAddress
            // 
            this.txtDispatcherAddress.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // Upper casing converts address letters as they are typed, as on the name and city
            // boxes.
            this.txtDispatcherAddress.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDispatcherAddress.Location = new System.Drawing.Point(134, 227);
            this.txtDispatcherAddress.Name = "txtDispatcherAddress";
            this.txtDispatcherAddress.Size = new System.Drawing.Size(323, 23);
            this.txtDispatcherAddress.TabIndex = 482;
            // 
            // label97
            // 
            this.label97.AutoEllipsis = true;
            this.label97.AutoSize = true;
            this.label97.BackColor = System.Drawing.Color.LightGray;
            this.label97.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label97.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label97.Location = new System.Drawing.Point(65, 229);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(65, 20);
            this.label97.TabIndex = 493;
            this.label97.Text = "Address:";
            // 
            // lblDispatcherFullName
            // 
            this.lblDispatcherFullName.AutoEllipsis = true;
            this.lblDispatcherFullName.AutoSize = true;
            this.lblDispatcherFullName.BackColor = System.Drawing.Color.LightGray;
            this.lblDispatcherFullName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDispatcherFullName.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The caption sits at y 180, below the last-name row at y 146.
            this.lblDispatcherFullName.Location = new System.Drawing.Point(50, 180);
            this.lblDispatcherFullName.Name = "lblDispatcherFullName";
            this.lblDispatcherFullName.Size = new System.Drawing.Size(78, 20);
            this.lblDispatcherFullName.TabIndex = 492;
            this.lblDispatcherFullName.Text = "Full Name:";
            // 
            // txtDispatcherLastName
            // 
            this.txtDispatcherLastName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDispatcherLastName.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Last name at y 146 sits 29 px under first name at y 117; both are 321 px wide from x
            // 136, ending at 457.
            this.txtDispatcherLastName.Location = new System.Drawing.Point(136, 146);
            this.txtDispatcherLastName.Name = "txtDispatcherLastName";
            this.txtDispatcherLastName.Size = new System.Drawing.Size(321, 23);
            this.txtDispatcherLastName.TabIndex = 481;
            // 
            // label98
            // 
            this.label98.AutoEllipsis = true;
            this.label98.AutoSize = true;
            this.label98.BackColor = System.Drawing.Color.LightGray;
            this.label98.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label98.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label98.Location = new System.Drawing.Point(50, 148);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(81, 20);
            this.label98.TabIndex = 491;
            this.label98.Text = "Last Name:";
            // 
            // txtDispatcherFirstName
            // 
            this.txtDispatcherFirstName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDispatcherFirstName.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDispatcherFirstName.Location = new System.Drawing.Point(136, 117);
            this.txtDispatcherFirstName.Name = "txtDispatcherFirstName";
            this.txtDispatcherFirstName.Size = new System.Drawing.Size(321, 23);
            // The entry boxes take TabIndex 480 through 489 in reading order: first name, last
            // name, address, city, state, zip, cell 1, cell 2, email 1, email 2. As a result, Tab
            // walks the fields top to bottom. The captions are numbered from 490 up, and labels
            // never take focus.
            this.txtDispatcherFirstName.TabIndex = 480;
            // 
            // label101
            // 
            this.label101.AutoEllipsis = true;
            this.label101.AutoSize = true;
            this.label101.BackColor = System.Drawing.Color.LightGray;
            this.label101.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label101.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label101.Location = new System.Drawing.Point(48, 119);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(83, 20);
            this.label101.TabIndex = 490;
            this.label101.Text = "First Name:";
            // 
            // tabPageTrucks
            // 
            this.tabPageTrucks.Controls.Add(this.checkBoxAddSecondOwner);
            this.tabPageTrucks.Controls.Add(this.dgvTruckDocuments);
            this.tabPageTrucks.Controls.Add(this.panel_Trucks);
            this.tabPageTrucks.Controls.Add(this.btnAssignToDriver);
            this.tabPageTrucks.Controls.Add(this.cmbTruckOwner2);
            this.tabPageTrucks.Controls.Add(this.label267);
            this.tabPageTrucks.Controls.Add(this.lblTruckOwner2);
            this.tabPageTrucks.Controls.Add(this.label266);
            this.tabPageTrucks.Controls.Add(this.txtTruckServiceInterval);
            this.tabPageTrucks.Controls.Add(this.label257);
            this.tabPageTrucks.Controls.Add(this.btnChangeTruckNumber);
            this.tabPageTrucks.Controls.Add(this.cbxTruckNewTruck);
            this.tabPageTrucks.Controls.Add(this.lblTruckNewNotice);
            this.tabPageTrucks.Controls.Add(this.dgvTrucksHolder);
            this.tabPageTrucks.Controls.Add(this.checkBox4);
            this.tabPageTrucks.Controls.Add(this.btnTruckSaveData);
            this.tabPageTrucks.Controls.Add(this.txtTruckELD_Provider);
            this.tabPageTrucks.Controls.Add(this.label102);
            this.tabPageTrucks.Controls.Add(this.label103);
            this.tabPageTrucks.Controls.Add(this.cmbTruckOwner);
            this.tabPageTrucks.Controls.Add(this.label104);
            this.tabPageTrucks.Controls.Add(this.lblTruckActiveInActive);
            this.tabPageTrucks.Controls.Add(this.groupBox13);
            this.tabPageTrucks.Controls.Add(this.groupBox14);
            this.tabPageTrucks.Controls.Add(this.groupBox15);
            this.tabPageTrucks.Controls.Add(this.groupBox16);
            this.tabPageTrucks.Controls.Add(this.groupBox17);
            this.tabPageTrucks.Controls.Add(this.groupBox18);
            this.tabPageTrucks.Controls.Add(this.txtTruckNumber);
            this.tabPageTrucks.Controls.Add(this.label126);
            this.tabPageTrucks.Controls.Add(this.txtTruckTireCount);
            this.tabPageTrucks.Controls.Add(this.label130);
            this.tabPageTrucks.Controls.Add(this.txtTruckTireSize);
            this.tabPageTrucks.Controls.Add(this.lblTruckDB_ID);
            this.tabPageTrucks.Controls.Add(this.label134);
            this.tabPageTrucks.Controls.Add(this.lblTruckOwner);
            this.tabPageTrucks.Controls.Add(this.txtTruckState);
            this.tabPageTrucks.Controls.Add(this.label136);
            this.tabPageTrucks.Controls.Add(this.txtTruckPlate);
            this.tabPageTrucks.Controls.Add(this.label137);
            this.tabPageTrucks.Controls.Add(this.txtTruckModel);
            this.tabPageTrucks.Controls.Add(this.label138);
            this.tabPageTrucks.Controls.Add(this.txtTruckMake);
            this.tabPageTrucks.Controls.Add(this.label139);
            this.tabPageTrucks.Controls.Add(this.lblTruckFullName);
            this.tabPageTrucks.Controls.Add(this.txtTruckYear);
            this.tabPageTrucks.Controls.Add(this.label141);
            this.tabPageTrucks.Controls.Add(this.txtTruckVIN);
            this.tabPageTrucks.Controls.Add(this.label142);
            // Added last, this box sits behind every other child of the page. This method sets
            // none of its properties.
            this.tabPageTrucks.Controls.Add(this.richTextBoxTruckDuplicates);
            // The tab control positions and sizes its pages itself, so this location and the size
            // below record the page's bounds rather than set them. The top at y 77 leaves room for
            // the tab headers above.
            this.tabPageTrucks.Location = new System.Drawing.Point(4, 77);
            this.tabPageTrucks.Name = "tabPageTrucks";
            this.tabPageTrucks.Padding = new System.Windows.Forms.Padding(3);
            // Children reach beyond this size. groupBox13 runs from y 557 to 711 and
            // btnAssignToDriver from x 1171 to 1432, against a page of 1338 by 563, so those
            // controls come into view only by scrolling.
            this.tabPageTrucks.Size = new System.Drawing.Size(1338, 563);
            this.tabPageTrucks.TabIndex = 3;
            // The trailing spaces are trimmed by tabControlFullSetup_Selected. For example,
            // "Trucks   " trims to "Trucks", TrimEnd('s') gives "Truck", and the screen title
            // reads "Truck Setup".
            this.tabPageTrucks.Text = "Trucks   ";
            this.tabPageTrucks.UseVisualStyleBackColor = true;
            // 
            // checkBoxAddSecondOwner
            // 
            this.checkBoxAddSecondOwner.AutoSize = true;
            // The check box sits at (459, 315), on the owner row just past the first owner combo,
            // which ends at 136 + 321 = 457. The second-owner combo, caption and label at x 592
            // all start hidden, and nothing in this method shows them.
            this.checkBoxAddSecondOwner.Location = new System.Drawing.Point(459, 315);
            this.checkBoxAddSecondOwner.Name = "checkBoxAddSecondOwner";
            this.checkBoxAddSecondOwner.Size = new System.Drawing.Size(119, 21);
            this.checkBoxAddSecondOwner.TabIndex = 533;
            this.checkBoxAddSecondOwner.Text = "Add 2nd Owner";
            this.checkBoxAddSecondOwner.UseVisualStyleBackColor = true;
            // CheckedChanged fires on every change of Checked, whether it comes from a click or
            // from code setting the property.
            this.checkBoxAddSecondOwner.CheckedChanged += new System.EventHandler(this.checkBoxAddSecondOwner_CheckedChanged);
            // 
            // dgvTruckDocuments
            // 
            this.dgvTruckDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // The document grid sits at x 804 to 1044 and y 102 to 252, to the right of the truck
            // list panel, which ends at x 787.
            this.dgvTruckDocuments.Location = new System.Drawing.Point(804, 102);
            this.dgvTruckDocuments.Name = "dgvTruckDocuments";
            this.dgvTruckDocuments.Size = new System.Drawing.Size(240, 150);
            this.dgvTruckDocuments.TabIndex = 532;
            // DataSourceChanged fires each time the grid is given a new DataSource, so its handler
            // runs after every assignment, not only the first.
            this.dgvTruckDocuments.DataSourceChanged += new System.EventHandler(this.dgvTruckDocuments_DataSourceChanged);
            // CellContentClick fires only for clicks on a cell's content, such as the text of a
            // link or the face of a button cell, not for clicks on empty space in the cell.
            this.dgvTruckDocuments.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTruckDocuments_CellContentClick);
            // 
            // panel_Trucks
            // 
            this.panel_Trucks.Controls.Add(this.dgvTruckList);
            this.panel_Trucks.Controls.Add(this.label_Trucks);
            this.panel_Trucks.Location = new System.Drawing.Point(474, 75);
            this.panel_Trucks.Name = "panel_Trucks";
            this.panel_Trucks.Size = new System.Drawing.Size(313, 211);
            this.panel_Trucks.TabIndex = 531;
            // 
            // dgvTruckList
            // 
            this.dgvTruckList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // Anchored on all four sides, the grid keeps its margins inside the panel and
            // stretches with it if the panel is resized. The margins are 3 px left, 313 − 311 = 2
            // px right, 24 px top for the caption, and 211 − 208 = 3 px bottom.
            this.dgvTruckList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTruckList.Location = new System.Drawing.Point(3, 24);
            this.dgvTruckList.Name = "dgvTruckList";
            this.dgvTruckList.Size = new System.Drawing.Size(308, 184);
            this.dgvTruckList.TabIndex = 521;
            // As on the document grid, this handler runs only for clicks on cell content, not
            // anywhere in a row.
            this.dgvTruckList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTruckList_CellContentClick);
            // 
            // label_Trucks
            // 
            this.label_Trucks.AutoSize = true;
            // An x of -1 puts the caption one pixel past the panel's left edge, so its leftmost
            // pixel column is clipped by the panel.
            this.label_Trucks.Location = new System.Drawing.Point(-1, 2);
            this.label_Trucks.Name = "label_Trucks";
            this.label_Trucks.Size = new System.Drawing.Size(97, 17);
            this.label_Trucks.TabIndex = 523;
            this.label_Trucks.Text = "Driver List here";
            // 
            // btnAssignToDriver
            // 
            this.btnAssignToDriver.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // Anchored to the bottom and right, the button keeps its distance from the page's
            // lower-right corner when the page is resized. At (1171, 593) with height 36, it ends
            // at y 629, 6 px above the save button at 635.
            this.btnAssignToDriver.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnAssignToDriver.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAssignToDriver.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAssignToDriver.Location = new System.Drawing.Point(1171, 593);
            this.btnAssignToDriver.Name = "btnAssignToDriver";
            this.btnAssignToDriver.Size = new System.Drawing.Size(261, 36);
            this.btnAssignToDriver.TabIndex = 523;
            this.btnAssignToDriver.Text = "Click To Assign To Driver";
            this.btnAssignToDriver.UseVisualStyleBackColor = false;
            // Click fires for a mouse click and also for Enter or Space while the button has
            // focus.
            this.btnAssignToDriver.Click += new System.EventHandler(this.btnAssignToDriver_Click);
            // 
            // cmbTruckOwner2
            // 
            this.cmbTruckOwner2.FormattingEnabled = true;
            // The combo starts with two fixed entries and the text "Percent". Its DropDownStyle is
            // left at the default DropDown, so the user can also type text that is not in the
            // list.
            this.cmbTruckOwner2.Items.AddRange(new object[] {
            "Percent",
            "Mileage"});
            this.cmbTruckOwner2.Location = new System.Drawing.Point(592, 314);
            this.cmbTruckOwner2.Name = "cmbTruckOwner2";
            this.cmbTruckOwner2.Size = new System.Drawing.Size(308, 23);
            this.cmbTruckOwner2.TabIndex = 520;
            this.cmbTruckOwner2.Text = "Percent";
            // The second owner combo starts hidden with its caption and address label; hiding a
            // control leaves its items and text in place for code to read.
            this.cmbTruckOwner2.Visible = false;
            // This combo hooks SelectedValueChanged, while the first owner combo hooks
            // SelectedIndexChanged. Each is raised when the choice in the list changes, not when
            // free text is typed.
            this.cmbTruckOwner2.SelectedValueChanged += new System.EventHandler(this.cmbTruckOwner2_SelectedValueChanged);
            // 
            // label267
            // 
            this.label267.AutoEllipsis = true;
            // The hidden caption at y 290 heads the second owner combo at y 314, in the same place
            // the note at y 296 holds for the first owner.
            this.label267.AutoSize = true;
            this.label267.BackColor = System.Drawing.Color.LightGray;
            this.label267.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label267.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label267.Location = new System.Drawing.Point(592, 290);
            this.label267.Name = "label267";
            this.label267.Size = new System.Drawing.Size(53, 20);
            this.label267.TabIndex = 522;
            this.label267.Text = "Owner:";
            this.label267.Visible = false;
            // 
            // lblTruckOwner2
            // 
            this.lblTruckOwner2.AutoEllipsis = true;
            // The caption's starting text runs to four lines split by CR LF, which is why the
            // measured size is 134 by 74. AutoSize resizes it to whatever text it is given.
            this.lblTruckOwner2.AutoSize = true;
            this.lblTruckOwner2.BackColor = System.Drawing.Color.LightGray;
            this.lblTruckOwner2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTruckOwner2.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTruckOwner2.Location = new System.Drawing.Point(592, 347);
            this.lblTruckOwner2.Name = "lblTruckOwner2";
            this.lblTruckOwner2.Size = new System.Drawing.Size(134, 74);
            this.lblTruckOwner2.TabIndex = 521;
            this.lblTruckOwner2.Text = "JOHN SAMPLE\r\n100 EXAMPLE ROAD\r\nSPRINGFIELD, ST 00000\r\n555-010-0000";
            this.lblTruckOwner2.Visible = false;
            // 
            // label266
            // 
            this.label266.AutoEllipsis = true;
            // The "miles" caption at x 804 starts exactly where the service interval box ends (738
            // + 66 = 804), so the unit reads as a suffix to the number.
            this.label266.AutoSize = true;
            this.label266.BackColor = System.Drawing.Color.LightGray;
            this.label266.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label266.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label266.Location = new System.Drawing.Point(804, 469);
            this.label266.Name = "label266";
            this.label266.Size = new System.Drawing.Size(44, 20);
            this.label266.TabIndex = 519;
            this.label266.Text = "miles";
            // 
            // txtTruckServiceInterval
            // 
            this.txtTruckServiceInterval.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // Upper casing has no effect on the digits of an interval; the box is centered and 66
            // px wide.
            this.txtTruckServiceInterval.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTruckServiceInterval.Location = new System.Drawing.Point(738, 467);
            this.txtTruckServiceInterval.Name = "txtTruckServiceInterval";
            this.txtTruckServiceInterval.Size = new System.Drawing.Size(66, 23);
            this.txtTruckServiceInterval.TabIndex = 517;
            this.txtTruckServiceInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label257
            // 
            this.label257.AutoEllipsis = true;
            this.label257.AutoSize = true;
            this.label257.BackColor = System.Drawing.Color.LightGray;
            this.label257.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label257.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The caption spans 621 to 621 + 116 = 737, one pixel before the interval box at 738,
            // on the row at y 467 to 469.
            this.label257.Location = new System.Drawing.Point(621, 469);
            this.label257.Name = "label257";
            this.label257.Size = new System.Drawing.Size(116, 20);
            this.label257.TabIndex = 518;
            this.label257.Text = "Service Intervals:";
            // 
            // btnChangeTruckNumber
            // 
            this.btnChangeTruckNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // Like the other bottom-right buttons, it holds its distance from the page corner on
            // resize. It ends at x 970 + 194 = 1164, 7 px left of the save button at 1171, on the
            // same row at y 635.
            this.btnChangeTruckNumber.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnChangeTruckNumber.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnChangeTruckNumber.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChangeTruckNumber.Location = new System.Drawing.Point(970, 635);
            this.btnChangeTruckNumber.Name = "btnChangeTruckNumber";
            this.btnChangeTruckNumber.Size = new System.Drawing.Size(194, 36);
            this.btnChangeTruckNumber.TabIndex = 516;
            this.btnChangeTruckNumber.Text = "Change Truck Number";
            this.btnChangeTruckNumber.UseVisualStyleBackColor = false;
            // The click handler receives no truck number, so it has to read the current one from
            // the page's controls.
            this.btnChangeTruckNumber.Click += new System.EventHandler(this.btnChangeTruckNumber_Click);
            // 
            // cbxTruckNewTruck
            // 
            this.cbxTruckNewTruck.AutoSize = true;
            // The orange, bold italic 14-point check box sits at (744, 14), right of the hidden
            // New Truck banner, which spans 471 to 471 + 204 = 675.
            this.cbxTruckNewTruck.BackColor = System.Drawing.Color.Orange;
            this.cbxTruckNewTruck.Font = new System.Drawing.Font("Calibri", 14F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.cbxTruckNewTruck.Location = new System.Drawing.Point(744, 14);
            this.cbxTruckNewTruck.Name = "cbxTruckNewTruck";
            this.cbxTruckNewTruck.Size = new System.Drawing.Size(230, 27);
            this.cbxTruckNewTruck.TabIndex = 515;
            this.cbxTruckNewTruck.Text = "Click For New Truck Setup";
            this.cbxTruckNewTruck.UseVisualStyleBackColor = false;
            // CheckedChanged runs both when the box is ticked and when it is cleared, so the
            // handler has to test Checked to know which case it is in.
            this.cbxTruckNewTruck.CheckedChanged += new System.EventHandler(this.cbxTruckNewTruck_CheckedChanged);
            // 
            // lblTruckNewNotice
            // 
            this.lblTruckNewNotice.AutoSize = true;
            // A yellow 30-point banner that starts hidden; it shows only when code sets Visible.
            this.lblTruckNewNotice.BackColor = System.Drawing.Color.Yellow;
            this.lblTruckNewNotice.Font = new System.Drawing.Font("Franklin Gothic Demi", 30F);
            this.lblTruckNewNotice.Location = new System.Drawing.Point(471, 14);
            this.lblTruckNewNotice.Name = "lblTruckNewNotice";
            this.lblTruckNewNotice.Size = new System.Drawing.Size(204, 47);
            this.lblTruckNewNotice.TabIndex = 514;
            this.lblTruckNewNotice.Text = "New Truck";
            this.lblTruckNewNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTruckNewNotice.Visible = false;
            // 
            // dgvTrucksHolder
            // 
            this.dgvTrucksHolder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // The grid starts hidden at (617, 558). A hidden DataGridView still holds a data
            // source and rows that code can read.
            this.dgvTrucksHolder.Location = new System.Drawing.Point(617, 558);
            this.dgvTrucksHolder.Name = "dgvTrucksHolder";
            this.dgvTrucksHolder.Size = new System.Drawing.Size(309, 150);
            this.dgvTrucksHolder.TabIndex = 513;
            this.dgvTrucksHolder.Visible = false;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            // The orange check box starts hidden, and this method wires no event to it.
            this.checkBox4.BackColor = System.Drawing.Color.Orange;
            this.checkBox4.Font = new System.Drawing.Font("Calibri", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.checkBox4.Location = new System.Drawing.Point(744, 47);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(189, 23);
            this.checkBox4.TabIndex = 512;
            this.checkBox4.Text = "Click For Company Truck";
            this.checkBox4.UseVisualStyleBackColor = false;
            this.checkBox4.Visible = false;
            // 
            // btnTruckSaveData
            // 
            this.btnTruckSaveData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // The save button ends at y 635 + 36 = 671, which is 108 px below the page's height of
            // 563, so it is reached by scrolling. The bottom-right anchor keeps it in that corner
            // if the page grows.
            this.btnTruckSaveData.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnTruckSaveData.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnTruckSaveData.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTruckSaveData.Location = new System.Drawing.Point(1171, 635);
            this.btnTruckSaveData.Name = "btnTruckSaveData";
            this.btnTruckSaveData.Size = new System.Drawing.Size(261, 36);
            this.btnTruckSaveData.TabIndex = 491;
            this.btnTruckSaveData.Text = "Save Truck Data";
            this.btnTruckSaveData.UseVisualStyleBackColor = false;
            this.btnTruckSaveData.Click += new System.EventHandler(this.btnTruckSaveData_Click);
            // Enter fires when the button gets focus, by Tab or by the mouse. On a mouse click it
            // fires before Click, so the Enter handler runs first.
            this.btnTruckSaveData.Enter += new System.EventHandler(this.btnTruckSaveData_Enter);
            // 
            // txtTruckELD_Provider
            // 
            this.txtTruckELD_Provider.BackColor = System.Drawing.Color.White;
            this.txtTruckELD_Provider.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // The PanEast cursor replaces the usual text I-beam over this box, as on the ELD
            // number box.
            this.txtTruckELD_Provider.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtTruckELD_Provider.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.txtTruckELD_Provider.Location = new System.Drawing.Point(621, 500);
            this.txtTruckELD_Provider.Name = "txtTruckELD_Provider";
            this.txtTruckELD_Provider.Size = new System.Drawing.Size(281, 23);
            this.txtTruckELD_Provider.TabIndex = 505;
            this.txtTruckELD_Provider.Text = "REQUEST AN API FROM KT";
            this.txtTruckELD_Provider.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label102
            // 
            this.label102.AutoSize = true;
            // A 3D-bordered italic 9-point note, styled like the other hint captions on the page.
            // Its three CR LF lines account for the measured size of 133 by 50.
            this.label102.BackColor = System.Drawing.Color.LightGray;
            this.label102.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label102.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label102.Location = new System.Drawing.Point(313, 479);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(133, 50);
            this.label102.TabIndex = 511;
            this.label102.Text = "Please enter and save\r\nthe ELD Device number \r\nfor this truck";
            // Clicking the note runs a handler even though labels never take focus; Click on a
            // label comes only from the mouse.
            this.label102.Click += new System.EventHandler(this.label102_Click);
            //
            // label103
            // 
            this.label103.AutoSize = true;
            // At 379 px wide, the one-line note at (49, 296) runs over the owner row below it at y
            // 314 to 316.
            this.label103.BackColor = System.Drawing.Color.LightGray;
            this.label103.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label103.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label103.Location = new System.Drawing.Point(49, 296);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(379, 18);
            this.label103.TabIndex = 510;
            this.label103.Text = "If the owner of this truck is not the driver, please enter the owner below";
            this.label103.Click += new System.EventHandler(this.label103_Click);
            // 
            // cmbTruckOwner
            // 
            this.cmbTruckOwner.FormattingEnabled = true;
            // The first owner combo is seeded with the same two entries and the same starting text
            // as cmbTruckOwner2, and its default DropDown style also accepts typed text.
            this.cmbTruckOwner.Items.AddRange(new object[] {
            "Percent",
            "Mileage"});
            this.cmbTruckOwner.Location = new System.Drawing.Point(136, 314);
            this.cmbTruckOwner.Name = "cmbTruckOwner";
            this.cmbTruckOwner.Size = new System.Drawing.Size(321, 23);
            this.cmbTruckOwner.TabIndex = 487;
            this.cmbTruckOwner.Text = "Percent";
            // This combo's selection change is hooked through SelectedIndexChanged, which fires
            // whenever the chosen index moves, including to -1 when the selection is cleared.
            this.cmbTruckOwner.SelectedIndexChanged += new System.EventHandler(this.cmbTruckOwner_SelectedValueChanged);
            // 
            // label104
            // 
            this.label104.AutoEllipsis = true;
            this.label104.AutoSize = true;
            this.label104.BackColor = System.Drawing.Color.LightGray;
            this.label104.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label104.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label104.Location = new System.Drawing.Point(49, 316);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(53, 20);
            this.label104.TabIndex = 509;
            this.label104.Text = "Owner:";
            // Click on the Owner caption runs its own handler, separate from the combo's selection
            // handler.
            this.label104.Click += new System.EventHandler(this.label104_Click);
            // 
            // lblTruckActiveInActive
            // 
            this.lblTruckActiveInActive.AutoEllipsis = true;
            // The 14-point heavy caption starts as "Active", and AutoSize resizes it to any other
            // text it is given.
            this.lblTruckActiveInActive.AutoSize = true;
            this.lblTruckActiveInActive.BackColor = System.Drawing.Color.LightGray;
            this.lblTruckActiveInActive.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTruckActiveInActive.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
            this.lblTruckActiveInActive.Location = new System.Drawing.Point(47, 82);
            this.lblTruckActiveInActive.Name = "lblTruckActiveInActive";
            this.lblTruckActiveInActive.Size = new System.Drawing.Size(67, 26);
            this.lblTruckActiveInActive.TabIndex = 508;
            this.lblTruckActiveInActive.Text = "Active";
            // 
            // groupBox13
            // 
            this.groupBox13.BackColor = System.Drawing.SystemColors.ActiveCaption;
            // Children of the group are placed relative to the group box, not the page. For
            // example, the plate-expiry box at (218, 38) inside a group at (36, 557) lands at page
            // point (254, 595).
            this.groupBox13.Controls.Add(this.label105);
            this.groupBox13.Controls.Add(this.txtTruckLiabilityInsuranceValid);
            this.groupBox13.Controls.Add(this.txtTruckInspectionValid);
            this.groupBox13.Controls.Add(this.txtTruckInsuranceValid);
            this.groupBox13.Controls.Add(this.txtTruckPlateValid);
            this.groupBox13.Controls.Add(this.mtxtTruckLiabilityInsuranceExpirationDate);
            this.groupBox13.Controls.Add(this.mtxtTruckFedInspectionExpirationDate);
            this.groupBox13.Controls.Add(this.label256);
            this.groupBox13.Controls.Add(this.label106);
            this.groupBox13.Controls.Add(this.mtxtTruckCargoInsuranceExpirationDate);
            this.groupBox13.Controls.Add(this.label107);
            this.groupBox13.Controls.Add(this.mtxtTruckPlateExpirationDate);
            this.groupBox13.Controls.Add(this.label108);
            this.groupBox13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox13.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            // 557 + 154 = 711 is the lowest edge among the page's children, so the group decides
            // how far the page must scroll down.
            this.groupBox13.Location = new System.Drawing.Point(36, 557);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(421, 154);
            this.groupBox13.TabIndex = 489;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Required Truck Information";
            // A group box's Enter fires when focus moves into any control inside it from outside
            // the group, not when focus moves between its own children.
            this.groupBox13.Enter += new System.EventHandler(this.groupBox13_Enter);
            // 
            // label105
            // 
            this.label105.AutoSize = true;
            // The Days Valid caption at x 320 heads the column of four days boxes, which also
            // start at x 320.
            this.label105.BackColor = System.Drawing.Color.LightGray;
            this.label105.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label105.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label105.Location = new System.Drawing.Point(320, 14);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(89, 23);
            this.label105.TabIndex = 435;
            this.label105.Text = "Days Valid:";
            // 
            // txtTruckLiabilityInsuranceValid
            // 
            this.txtTruckLiabilityInsuranceValid.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // The box is disabled, so the user can neither type in it nor tab to it, while code
            // can still set its text. The four days boxes share TabIndex 102, which does not
            // affect Tab order because disabled controls are skipped.
            this.txtTruckLiabilityInsuranceValid.Enabled = false;
            this.txtTruckLiabilityInsuranceValid.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Each days box sits on the row of its date box at x 218. The rows are 25 px apart, at
            // y 38, 63, 88 and 113.
            this.txtTruckLiabilityInsuranceValid.Location = new System.Drawing.Point(320, 113);
            this.txtTruckLiabilityInsuranceValid.Name = "txtTruckLiabilityInsuranceValid";
            this.txtTruckLiabilityInsuranceValid.Size = new System.Drawing.Size(89, 23);
            this.txtTruckLiabilityInsuranceValid.TabIndex = 102;
            this.txtTruckLiabilityInsuranceValid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtTruckInspectionValid
            // 
            this.txtTruckInspectionValid.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTruckInspectionValid.Enabled = false;
            this.txtTruckInspectionValid.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTruckInspectionValid.Location = new System.Drawing.Point(320, 88);
            this.txtTruckInspectionValid.Name = "txtTruckInspectionValid";
            this.txtTruckInspectionValid.Size = new System.Drawing.Size(89, 23);
            this.txtTruckInspectionValid.TabIndex = 102;
            this.txtTruckInspectionValid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtTruckInsuranceValid
            // 
            this.txtTruckInsuranceValid.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTruckInsuranceValid.Enabled = false;
            this.txtTruckInsuranceValid.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTruckInsuranceValid.Location = new System.Drawing.Point(320, 63);
            this.txtTruckInsuranceValid.Name = "txtTruckInsuranceValid";
            this.txtTruckInsuranceValid.Size = new System.Drawing.Size(89, 23);
            this.txtTruckInsuranceValid.TabIndex = 102;
            this.txtTruckInsuranceValid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtTruckPlateValid
            // 
            this.txtTruckPlateValid.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTruckPlateValid.Enabled = false;
            this.txtTruckPlateValid.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTruckPlateValid.Location = new System.Drawing.Point(320, 38);
            this.txtTruckPlateValid.Name = "txtTruckPlateValid";
            this.txtTruckPlateValid.Size = new System.Drawing.Size(89, 23);
            this.txtTruckPlateValid.TabIndex = 102;
            this.txtTruckPlateValid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // mtxtTruckLiabilityInsuranceExpirationDate
            // 
            this.mtxtTruckLiabilityInsuranceExpirationDate.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // The date box spans x 218 to 218 + 96 = 314, ending 6 px before the days column at
            // 320.
            this.mtxtTruckLiabilityInsuranceExpirationDate.Location = new System.Drawing.Point(218, 113);
            // The mask is the same eight-digit date mask as the dispatcher birth date; an entry
            // with fewer digits leaves the mask incomplete.
            this.mtxtTruckLiabilityInsuranceExpirationDate.Mask = "00/00/0000";
            this.mtxtTruckLiabilityInsuranceExpirationDate.Name = "mtxtTruckLiabilityInsuranceExpirationDate";
            this.mtxtTruckLiabilityInsuranceExpirationDate.Size = new System.Drawing.Size(96, 23);
            this.mtxtTruckLiabilityInsuranceExpirationDate.TabIndex = 17;
            this.mtxtTruckLiabilityInsuranceExpirationDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // As with the birth date, the text is parsed as a DateTime under the current culture
            // when the control validates.
            this.mtxtTruckLiabilityInsuranceExpirationDate.ValidatingType = typeof(System.DateTime);
            // Each expiry box hooks its own Leave handler, so leaving one date box does not touch
            // the others.
            this.mtxtTruckLiabilityInsuranceExpirationDate.Leave += new System.EventHandler(this.mtxtTruckLiabilityInsuranceExpirationDate_Leave);
            // 
            // mtxtTruckFedInspectionExpirationDate
            // 
            this.mtxtTruckFedInspectionExpirationDate.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // The federal inspection row at y 88 sits between cargo insurance at 63 and liability
            // insurance at 113.
            this.mtxtTruckFedInspectionExpirationDate.Location = new System.Drawing.Point(218, 88);
            this.mtxtTruckFedInspectionExpirationDate.Mask = "00/00/0000";
            this.mtxtTruckFedInspectionExpirationDate.Name = "mtxtTruckFedInspectionExpirationDate";
            this.mtxtTruckFedInspectionExpirationDate.Size = new System.Drawing.Size(96, 23);
            this.mtxtTruckFedInspectionExpirationDate.TabIndex = 17;
            this.mtxtTruckFedInspectionExpirationDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtxtTruckFedInspectionExpirationDate.ValidatingType = typeof(System.DateTime);
            // The inspection date's Leave handler runs when focus exits this box, by Tab or by a
            // click elsewhere.
            this.mtxtTruckFedInspectionExpirationDate.Leave += new System.EventHandler(this.mtxtTruckFedInspectionExpirationDate_Leave);
            // 
            // label256
            // 
            this.label256.AutoEllipsis = true;
            this.label256.AutoSize = true;
            // The captions inside this group use LightSteelBlue instead of the LightGray used
            // elsewhere, which sets them apart from the rest of the page.
            this.label256.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label256.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label256.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label256.Location = new System.Drawing.Point(6, 115);
            this.label256.Name = "label256";
            this.label256.Size = new System.Drawing.Size(205, 20);
            this.label256.TabIndex = 96;
            this.label256.Text = "Liability Insurance Expiry Date:";
            // 
            // label106
            // 
            this.label106.AutoEllipsis = true;
            this.label106.AutoSize = true;
            this.label106.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label106.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label106.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label106.Location = new System.Drawing.Point(6, 90);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(213, 20);
            this.label106.TabIndex = 96;
            this.label106.Text = "Fed. Inspection Expiration Date:";
            // 
            // mtxtTruckCargoInsuranceExpirationDate
            // 
            this.mtxtTruckCargoInsuranceExpirationDate.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // The cargo insurance row sits at y 63, the second of the four 25-px rows.
            this.mtxtTruckCargoInsuranceExpirationDate.Location = new System.Drawing.Point(218, 63);
            this.mtxtTruckCargoInsuranceExpirationDate.Mask = "00/00/0000";
            this.mtxtTruckCargoInsuranceExpirationDate.Name = "mtxtTruckCargoInsuranceExpirationDate";
            this.mtxtTruckCargoInsuranceExpirationDate.Size = new System.Drawing.Size(96, 23);
            this.mtxtTruckCargoInsuranceExpirationDate.TabIndex = 16;
            this.mtxtTruckCargoInsuranceExpirationDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtxtTruckCargoInsuranceExpirationDate.ValidatingType = typeof(System.DateTime);
            // The cargo date gets its own Leave handler, like the other three dates in the group.
            this.mtxtTruckCargoInsuranceExpirationDate.Leave += new System.EventHandler(this.mtxtTruckCargoInsuranceExpirationDate_Leave);
            // 
            // label107
            // 
            this.label107.AutoEllipsis = true;
            this.label107.AutoSize = true;
            this.label107.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label107.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label107.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label107.Location = new System.Drawing.Point(6, 65);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(220, 20);
            this.label107.TabIndex = 94;
            this.label107.Text = "Cargo Insurance Expiration Date:";
            // 
            // mtxtTruckPlateExpirationDate
            // 
            this.mtxtTruckPlateExpirationDate.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // The registration row is the group's first, at y 38; its TabIndex of 15 is the lowest
            // in the group, so Tab enters the group here.
            this.mtxtTruckPlateExpirationDate.Location = new System.Drawing.Point(218, 38);
            this.mtxtTruckPlateExpirationDate.Mask = "00/00/0000";
            this.mtxtTruckPlateExpirationDate.Name = "mtxtTruckPlateExpirationDate";
            this.mtxtTruckPlateExpirationDate.Size = new System.Drawing.Size(96, 23);
            this.mtxtTruckPlateExpirationDate.TabIndex = 15;
            this.mtxtTruckPlateExpirationDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtxtTruckPlateExpirationDate.ValidatingType = typeof(System.DateTime);
            // Leaving the registration date box runs this handler, independent of the days box
            // beside it.
            this.mtxtTruckPlateExpirationDate.Leave += new System.EventHandler(this.mtxtTruckPlateExpirationDate_Leave);
            // 
            // label108
            // 
            this.label108.AutoEllipsis = true;
            this.label108.AutoSize = true;
            this.label108.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label108.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label108.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The caption at y 40 sits 2 px below its date box at 38, which lines the text up with
            // the box's text.
            this.label108.Location = new System.Drawing.Point(6, 40);
            this.label108.Name = "label108";
            this.label108.Size = new System.Drawing.Size(194, 20);
            this.label108.TabIndex = 92;
            this.label108.Text = "Registration Expiration Date:";
            // 
            // groupBox14
            // 
            this.groupBox14.BackColor = System.Drawing.Color.Silver;
            // The ELD group spans y 430 to 430 + 122 = 552, ending 5 px above groupBox13 at 557,
            // so the two groups stack without overlap.
            this.groupBox14.Controls.Add(this.cmbTruckELD_Provider);
            this.groupBox14.Controls.Add(this.btnTruckSaveELD);
            this.groupBox14.Controls.Add(this.label109);
            this.groupBox14.Controls.Add(this.txtTruckELD_Number);
            this.groupBox14.Controls.Add(this.label110);
            this.groupBox14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox14.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.groupBox14.Location = new System.Drawing.Point(37, 430);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(420, 122);
            this.groupBox14.TabIndex = 488;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "ELD Information";
            // As with groupBox13, this Enter fires once when focus arrives in any of the group's
            // controls from outside.
            this.groupBox14.Enter += new System.EventHandler(this.groupBox14_Enter);
            // 
            // cmbTruckELD_Provider
            // 
            this.cmbTruckELD_Provider.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F);
            // The provider combo starts with a single entry and matching text. In the default
            // DropDown style, another provider can be typed.
            this.cmbTruckELD_Provider.FormattingEnabled = true;
            this.cmbTruckELD_Provider.Items.AddRange(new object[] {
            "KeepTruckin"});
            this.cmbTruckELD_Provider.Location = new System.Drawing.Point(145, 58);
            this.cmbTruckELD_Provider.Name = "cmbTruckELD_Provider";
            this.cmbTruckELD_Provider.Size = new System.Drawing.Size(122, 29);
            // In this group, Tab goes from the ELD number (11) to the provider (12) to the Save
            // button (13).
            this.cmbTruckELD_Provider.TabIndex = 12;
            this.cmbTruckELD_Provider.Text = "KeepTruckin";
            // 
            // btnTruckSaveELD
            // 
            this.btnTruckSaveELD.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            // This method attaches no Click handler to this Save button, unlike the page's other
            // buttons.
            this.btnTruckSaveELD.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnTruckSaveELD.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTruckSaveELD.Location = new System.Drawing.Point(145, 85);
            this.btnTruckSaveELD.Name = "btnTruckSaveELD";
            this.btnTruckSaveELD.Size = new System.Drawing.Size(122, 29);
            this.btnTruckSaveELD.TabIndex = 13;
            this.btnTruckSaveELD.Text = "Save";
            this.btnTruckSaveELD.UseVisualStyleBackColor = false;
            // 
            // label109
            // 
            this.label109.AutoSize = true;
            this.label109.BackColor = System.Drawing.Color.LightGray;
            this.label109.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label109.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.label109.Location = new System.Drawing.Point(10, 61);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(93, 20);
            this.label109.TabIndex = 405;
            this.label109.Text = "ELD Provider:";
            // 
            // txtTruckELD_Number
            // 
            this.txtTruckELD_Number.BackColor = System.Drawing.Color.White;
            // Upper casing converts letters in the device number as they are typed; the PanEast
            // cursor and centered text match the provider text box.
            this.txtTruckELD_Number.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTruckELD_Number.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtTruckELD_Number.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.txtTruckELD_Number.Location = new System.Drawing.Point(145, 33);
            this.txtTruckELD_Number.Name = "txtTruckELD_Number";
            this.txtTruckELD_Number.Size = new System.Drawing.Size(122, 23);
            this.txtTruckELD_Number.TabIndex = 11;
            this.txtTruckELD_Number.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label110
            // 
            this.label110.AutoSize = true;
            this.label110.BackColor = System.Drawing.Color.LightGray;
            this.label110.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label110.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.label110.Location = new System.Drawing.Point(10, 35);
            this.label110.Name = "label110";
            this.label110.Size = new System.Drawing.Size(63, 20);
            this.label110.TabIndex = 403;
            this.label110.Text = "ELD ID#:";
            // 
            // groupBox15
            // 
            this.groupBox15.BackColor = System.Drawing.Color.Silver;
            // The three hidden groups stack in one right-hand column from x 1091 to 1432:
            // groupBox17 at y 14 to 139, groupBox16 at 150 to 299, and this one at 308 to 466.
            // Hiding a group hides all of its children whatever their own Visible is.
            this.groupBox15.Controls.Add(this.button3);
            this.groupBox15.Controls.Add(this.webBrowser5);
            this.groupBox15.Controls.Add(this.webBrowser6);
            this.groupBox15.Controls.Add(this.textBox18);
            this.groupBox15.Controls.Add(this.label111);
            this.groupBox15.Controls.Add(this.label112);
            this.groupBox15.Controls.Add(this.label113);
            this.groupBox15.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox15.Location = new System.Drawing.Point(1091, 308);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(341, 158);
            this.groupBox15.TabIndex = 507;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Driver App Setup";
            this.groupBox15.Visible = false;
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            // This method wires no Click handler to this button.
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.Location = new System.Drawing.Point(130, 31);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(195, 36);
            this.button3.TabIndex = 446;
            this.button3.Text = "Click Here For App Setup";
            this.button3.UseVisualStyleBackColor = false;
            // 
            // webBrowser5
            // 
            this.webBrowser5.Location = new System.Drawing.Point(163, 54);
            // Both browser controls start hidden inside the hidden group, with a minimum size of
            // 20 by 20.
            this.webBrowser5.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser5.Name = "webBrowser5";
            this.webBrowser5.Size = new System.Drawing.Size(164, 44);
            this.webBrowser5.TabIndex = 448;
            this.webBrowser5.Visible = false;
            // 
            // webBrowser6
            // 
            this.webBrowser6.Location = new System.Drawing.Point(2, 39);
            // The second browser sits at (2, 39), left of the first at (163, 54); both are 164 by
            // 44.
            this.webBrowser6.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser6.Name = "webBrowser6";
            this.webBrowser6.Size = new System.Drawing.Size(164, 44);
            this.webBrowser6.TabIndex = 447;
            this.webBrowser6.Visible = false;
            // 
            // textBox18
            // 
            this.textBox18.BackColor = System.Drawing.Color.White;
            // No casing is set on this box, so its text keeps the case it is typed in. It sits
            // beside the App Password caption at y 104.
            this.textBox18.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.textBox18.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.textBox18.Location = new System.Drawing.Point(129, 103);
            this.textBox18.Name = "textBox18";
            this.textBox18.Size = new System.Drawing.Size(195, 23);
            this.textBox18.TabIndex = 433;
            this.textBox18.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label111
            // 
            this.label111.AutoSize = true;
            // The italic 3D-bordered hint matches the style of the notes on the truck side of the
            // page.
            this.label111.BackColor = System.Drawing.Color.LightGray;
            this.label111.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label111.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label111.Location = new System.Drawing.Point(5, 134);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(311, 18);
            this.label111.TabIndex = 445;
            this.label111.Text = "Double Click password to send a login info email message";
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.BackColor = System.Drawing.Color.LightGray;
            this.label112.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label112.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label112.Location = new System.Drawing.Point(5, 104);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(119, 23);
            this.label112.TabIndex = 434;
            this.label112.Text = "App Password:";
            // 
            // label113
            // 
            this.label113.AutoSize = true;
            this.label113.BackColor = System.Drawing.Color.LightGray;
            this.label113.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label113.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The caption starts hidden and its text is its own control name, so it shows nothing
            // useful unless code gives it text.
            this.label113.Location = new System.Drawing.Point(5, 82);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(65, 20);
            this.label113.TabIndex = 435;
            this.label113.Text = "label113";
            this.label113.Visible = false;
            // 
            // groupBox16
            // 
            this.groupBox16.BackColor = System.Drawing.Color.Silver;
            // The contract group holds two text boxes, each with a caption to its left, plus a
            // send button and a note.
            this.groupBox16.Controls.Add(this.textBox19);
            this.groupBox16.Controls.Add(this.label114);
            this.groupBox16.Controls.Add(this.button12);
            this.groupBox16.Controls.Add(this.textBox20);
            this.groupBox16.Controls.Add(this.label115);
            this.groupBox16.Controls.Add(this.label116);
            this.groupBox16.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox16.Location = new System.Drawing.Point(1091, 150);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(341, 149);
            this.groupBox16.TabIndex = 506;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Driver Contract/Lease";
            this.groupBox16.Visible = false;
            // 
            // textBox19
            // 
            this.textBox19.BackColor = System.Drawing.Color.White;
            // The box at (130, 90) sits beside the Trailer Number caption at y 94.
            this.textBox19.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.textBox19.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.textBox19.Location = new System.Drawing.Point(130, 90);
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new System.Drawing.Size(195, 23);
            this.textBox19.TabIndex = 447;
            this.textBox19.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label114
            // 
            this.label114.AutoSize = true;
            this.label114.BackColor = System.Drawing.Color.LightGray;
            this.label114.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label114.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.label114.Location = new System.Drawing.Point(6, 94);
            this.label114.Name = "label114";
            this.label114.Size = new System.Drawing.Size(107, 20);
            this.label114.TabIndex = 448;
            this.label114.Text = "Trailer Number:";
            // 
            // button12
            // 
            this.button12.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            // This method wires no Click handler to this button either.
            this.button12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button12.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button12.Location = new System.Drawing.Point(130, 22);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(195, 36);
            this.button12.TabIndex = 446;
            this.button12.Text = "Click To Send Contract";
            this.button12.UseVisualStyleBackColor = false;
            // 
            // textBox20
            // 
            this.textBox20.BackColor = System.Drawing.Color.White;
            // The box at (130, 64) sits beside the Truck Number caption at y 68, one row above the
            // trailer box.
            this.textBox20.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.textBox20.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.textBox20.Location = new System.Drawing.Point(130, 64);
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new System.Drawing.Size(195, 23);
            this.textBox20.TabIndex = 433;
            this.textBox20.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label115
            // 
            this.label115.AutoSize = true;
            this.label115.BackColor = System.Drawing.Color.LightGray;
            this.label115.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // In a label with the default UseMnemonic, a single ampersand marks an access key, so
            // the doubled ampersand in this text shows as one literal "&".
            this.label115.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label115.Location = new System.Drawing.Point(5, 122);
            this.label115.Name = "label115";
            this.label115.Size = new System.Drawing.Size(296, 18);
            this.label115.TabIndex = 445;
            this.label115.Text = "Make sure to enter the correct Truck && Trailer Numbers";
            // 
            // label116
            // 
            this.label116.AutoSize = true;
            this.label116.BackColor = System.Drawing.Color.LightGray;
            this.label116.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label116.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.label116.Location = new System.Drawing.Point(6, 68);
            this.label116.Name = "label116";
            this.label116.Size = new System.Drawing.Size(102, 20);
            this.label116.TabIndex = 434;
            this.label116.Text = "Truck Number:";
            // 
            // groupBox17
            // 
            this.groupBox17.BackColor = System.Drawing.Color.Silver;
            // The pay plan group holds four text boxes with captions, a combo and a further text
            // box, all hidden along with the group.
            this.groupBox17.Controls.Add(this.textBox22);
            this.groupBox17.Controls.Add(this.label117);
            this.groupBox17.Controls.Add(this.textBox23);
            this.groupBox17.Controls.Add(this.label118);
            this.groupBox17.Controls.Add(this.textBox24);
            this.groupBox17.Controls.Add(this.label119);
            this.groupBox17.Controls.Add(this.textBox25);
            this.groupBox17.Controls.Add(this.label120);
            this.groupBox17.Controls.Add(this.textBox38);
            this.groupBox17.Controls.Add(this.comboBox1);
            this.groupBox17.Controls.Add(this.label121);
            this.groupBox17.Controls.Add(this.label122);
            this.groupBox17.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox17.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.groupBox17.Location = new System.Drawing.Point(1091, 14);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(341, 125);
            this.groupBox17.TabIndex = 504;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Driver Pay Plan";
            this.groupBox17.Visible = false;
            // 
            // textBox22
            // 
            this.textBox22.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The box ends at x 278 + 57 = 335, 6 px inside the group's right edge at 341.
            this.textBox22.Location = new System.Drawing.Point(278, 88);
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new System.Drawing.Size(57, 23);
            this.textBox22.TabIndex = 104;
            this.textBox22.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label117
            // 
            this.label117.AutoEllipsis = true;
            this.label117.AutoSize = true;
            this.label117.BackColor = System.Drawing.Color.LightGray;
            this.label117.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label117.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }
    }
}
