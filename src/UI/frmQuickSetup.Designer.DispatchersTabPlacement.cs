/*
 * Lays out two tab pages of the quick setup form: it places and captions the Drivers tab's
 * personal-detail controls and builds the Dispatchers tab. Nearly every control goes through put,
 * which sets font, location, optional size and caption, then adds the control to its parent unless
 * it is already there. Group boxes and the list panel are put on the tab first and their children
 * are then put into them, so child coordinates are relative to the box or panel. After placement,
 * event handlers are attached, and each control field still lacking a Name gets its field name
 * through reflection. put dereferences every control it is given, so all of them must already be
 * constructed when this method runs.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    partial class frmQuickSetup
    {
        /// <summary>
        /// Places and labels the controls that no other layout part configures: the personal
        /// details on the Drivers tab and the whole Dispatchers tab, laid out like the Owners tab.
        /// </summary>
        private void InitializeDispatchersTabPlacement()
        {
            // Drivers tab: personal details between the driver number and the date of birth
            Control t = this.tabPageDrivers;
            // Each label's y is two more than its text box's. Text boxes get an explicit width but
            // a height of 0, so they keep their current height.
            put(t, this.label53, "First Name:", 45, 114); put(t, this.txtDriverFirstName, null, 133, 112, 321);
            put(t, this.label54, "Last Name:", 47, 140); put(t, this.txtDriverLastName, null, 133, 138, 321);
            // The full-name label gets a caption but no width, so put turns on AutoSize and it
            // grows to fit whatever text is set later.
            put(t, this.lblDriverFullName, "Full Name:", 47, 166);
            put(t, this.label56, "Address:", 62, 202); put(t, this.txtDriverAddress, null, 131, 200, 323);
            // The City, State and Zip boxes end at 266, 364 and 454. The zip box's right edge (402
            // + 52) therefore matches the address box's (131 + 323) and the name boxes' (133 +
            // 321).
            put(t, this.label55, "City:", 86, 230); put(t, this.txtDriverCity, null, 131, 228, 135);
            put(t, this.label57, "State:", 282, 230); put(t, this.txtDriverState, null, 328, 228, 36);
            put(t, this.label58, "Zip:", 366, 230); put(t, this.txtDriverZip, null, 402, 228, 52);
            put(t, this.lblDriverFullAddress, "Full Address:", 47, 256);
            put(t, this.label63, "Cell 1:", 62, 298); put(t, this.txtDriverCellPhone1, null, 131, 296, 135);
            put(t, this.label81, "Cell 2:", 272, 298); put(t, this.txtDriverCellPhone2, null, 328, 296, 126);
            put(t, this.label79, "Email 1:", 62, 326); put(t, this.txtDriverEmail1, null, 131, 324, 323);
            put(t, this.label80, "Email 2:", 62, 354); put(t, this.txtDriverEmail2, null, 131, 352, 323);
            put(t, this.label59, "Date of Birth:", 37, 388); put(t, this.label60, "Age:", 240, 388);
            // Passing "" rather than null clears any existing caption, since put leaves the text
            // alone only on null.
            put(t, this.lblDriverDB_ID, "", 889, 51);
            this.lblDriverDB_ID.Visible = false;

            // Dispatchers tab, laid out as the Owners tab
            t = this.tabPageDispatchers;
            this.tabPageDispatchers.Text = "Dispatchers   ";
            this.tabPageDispatchers.Location = new Point(4, 77);
            this.tabPageDispatchers.Size = new Size(1338, 563);
            this.tabPageDispatchers.Padding = new Padding(3);
            this.tabPageDispatchers.UseVisualStyleBackColor = true;
            // The 14F font overrides put's 10F default. With width and height both 0, the label
            // autosizes to "Active" in that font.
            put(t, this.lblDispatcherActiveInActive, "Active", 47, 82, 0, 0, 14F);
            put(t, this.lblDispatcherNewNotice, "New Dispatcher", 471, 14, 0, 0, 20F);
            this.lblDispatcherNewNotice.BackColor = Color.Yellow; this.lblDispatcherNewNotice.Visible = false;
            put(t, this.cbxDispatcherNewDispatcher, "Click For New Dispatcher Setup", 744, 14, 0, 0, 14F);
            this.cbxDispatcherNewDispatcher.BackColor = Color.Orange;
            put(t, this.checkBox3, "Click For Company Dispatcher", 744, 47); this.checkBox3.Visible = false;
            // With CharacterCasing.Upper, letters typed into the number box are converted to
            // uppercase as they are entered.
            put(t, this.txtDispatcherNumber, null, 301, 82, 156, 0, 14F);
            this.txtDispatcherNumber.CharacterCasing = CharacterCasing.Upper;
            put(t, this.panel_Dispatchers, null, 474, 75, 313, 211);
            // Coordinates here are inside panel_Dispatchers, so x = -1 puts the caption one pixel
            // left of the panel's own edge.
            put(this.panel_Dispatchers, this.label287, "Dispatcher List", -1, 2);
            // The grid spans 3..311 by 24..208 inside the 313 x 211 panel.
            put(this.panel_Dispatchers, this.dgvDispatcherList, null, 3, 24, 308, 184);
            // Anchoring on all four sides keeps those margins fixed, so the grid stretches
            // whenever the panel is resized.
            this.dgvDispatcherList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            put(t, this.dgvDispatcherDocuments, null, 803, 133, 240, 150);
            put(t, this.dgvDispatchersHolder, null, 526, 538, 281, 150); this.dgvDispatchersHolder.Visible = false;
            put(t, this.textBox4, null, 474, 290, 156); this.textBox4.Visible = false;
            put(t, this.label62, "ELD UserName/Email Address", 527, 484); this.label62.Visible = false;
            put(t, this.textBox1, null, 526, 512, 281); this.textBox1.Visible = false;
            put(t, this.txtDispatcherDBA_Name, null, 134, 517, 323); put(t, this.label73, "DBA Name:", 38, 520);
            put(t, this.mtxtDispatcherSSN, null, 136, 486, 96); put(t, this.label86, "SSN:", 39, 488);
            put(t, this.mtxtDispatcherEIN, null, 361, 486, 96); put(t, this.label85, "EIN:", 280, 488);
            // In a MaskedTextBox each 0 requires a digit, so both masks accept exactly nine
            // digits, with the dashes inserted by the mask.
            this.mtxtDispatcherSSN.Mask = "000-00-0000"; this.mtxtDispatcherEIN.Mask = "00-0000000";
            // These controls are only moved onto the tab, not passed through put, so their font,
            // location, size and text stay as set elsewhere. Adding a control to a new Controls
            // collection also takes it out of any previous parent.
            foreach (Control c in new Control[] { this.label87, this.mtxtDispatcherDOB, this.lblDispatcherAdultMinor, this.txtDispatcherAge, this.label88, this.label89,
                this.txtDispatcherCellPhone2, this.label90, this.txtDispatcherEmail2, this.label91, this.txtDispatcherEmail1, this.label92, this.txtDispatcherCellPhone1,
                this.lblDispatcherDB_ID, this.label93, this.lblDispatcherFullAddress, this.txtDispatcherZip, this.label94, this.txtDispatcherState, this.label95,
                this.txtDispatcherCity, this.label96, this.txtDispatcherAddress, this.label97, this.lblDispatcherFullName, this.txtDispatcherLastName, this.label98,
                this.txtDispatcherFirstName, this.label101 })
                t.Controls.Add(c);
            // The database id label is hidden only after it has been reparented above.
            this.lblDispatcherDB_ID.Visible = false;

            // For a group box, put ignores the fontSize argument and always uses 12F, and it
            // paints the background in SystemColors.ActiveCaption.
            put(t, this.groupBox6, "With Carrier From Start Date To Last Date", 47, 14, 411, 58);
            put(this.groupBox6, this.label84, "Start Date:", 4, 27); put(this.groupBox6, this.mtxtDispatcherStart, null, 88, 25, 96);
            put(this.groupBox6, this.label83, "Last Date:", 231, 27); put(this.groupBox6, this.mtxtDispatcherLast, null, 311, 25, 96);
            // The chained assignment gives both date boxes the same two-digit/two-digit/four-digit
            // pattern.
            this.mtxtDispatcherStart.Mask = this.mtxtDispatcherLast.Mask = "00/00/0000";

            put(t, this.groupBox2, "Settlement Bank Account Details", 45, 561, 413, 122);
            put(this.groupBox2, this.label66, "ACH Routing#:", 10, 35); put(this.groupBox2, this.txtDispatcherACH_Routing, null, 145, 33, 122);
            put(this.groupBox2, this.label65, "Wire Routing#:", 10, 61); put(this.groupBox2, this.txtDispatcherWire_Routing, null, 145, 59, 122);
            put(this.groupBox2, this.label64, "Account#:", 10, 87); put(this.groupBox2, this.txtDispatcherAccountNumber, null, 92, 85, 175);

            put(t, this.groupBox5, "Dispatcher Pay Plan", 1075, 14, 341, 125);
            // The combo box gets the text "Percent" and an explicit height of 25 before any list
            // items exist. The items are appended on the next line.
            put(this.groupBox5, this.label82, "Pay Plan:", 6, 35); put(this.groupBox5, this.cmbDispatcherPayPlan, "Percent", 93, 33, 83, 25);
            this.cmbDispatcherPayPlan.Items.AddRange(new object[] { "Percent", "Salary", "Hourly" });
            put(this.groupBox5, this.label78, "Pay %:", 225, 35); put(this.groupBox5, this.txtDispatcherPercent, null, 278, 33, 57);
            put(this.groupBox5, this.label77, "Salary:", 6, 62); put(this.groupBox5, this.txtDispatcherSalary, null, 93, 60, 87);
            put(this.groupBox5, this.label76, "Hourly Rate:", 186, 62); put(this.groupBox5, this.txtDispatcherHourlyRate, null, 278, 60, 57);
            put(this.groupBox5, this.label75, "Empty Rate:", 6, 90); put(this.groupBox5, this.textBox10, null, 93, 88, 62);
            put(this.groupBox5, this.label74, "Free Empty Miles:", 156, 90); put(this.groupBox5, this.textBox9, null, 278, 88, 57);
            // The chained assignment hides the empty-rate and free-miles label/box pairs together.
            this.label75.Visible = this.textBox10.Visible = this.label74.Visible = this.textBox9.Visible = false;

            put(t, this.groupBox38, "Login User Setup", 1075, 150, 341, 140);
            put(this.groupBox38, this.label300, "Login Username:", 6, 30); put(this.groupBox38, this.txtDispatcher_Username2, null, 130, 28, 200);
            put(this.groupBox38, this.label299, "Password:", 6, 58); put(this.groupBox38, this.txtDispatcher_Password2, null, 130, 56, 200);
            put(this.groupBox38, this.label298, "User Level:", 6, 86); put(this.groupBox38, this.cmbDispatcher_UserLevel2, null, 130, 84, 150);
            put(this.groupBox38, this.checkBoxUserLocked, "User Locked", 130, 112);

            // groupBox4 and groupBox3 both sit at (1075, 300) and both start hidden, so either one
            // shows in the same spot once it is made visible.
            put(t, this.groupBox4, "Driver Contract/Lease", 1075, 300, 341, 150); this.groupBox4.Visible = false;
            put(this.groupBox4, this.button9, "Click To Send Contract", 130, 22, 230, 30);
            put(this.groupBox4, this.label72, "Truck Number:", 6, 68); put(this.groupBox4, this.textBox7, null, 130, 64, 120);
            put(this.groupBox4, this.label70, "Trailer Number:", 6, 94); put(this.groupBox4, this.textBox6, null, 130, 90, 120);
            // A single & in label text is taken as a mnemonic marker, so "&&" makes the label show
            // one ampersand.
            put(this.groupBox4, this.label71, "Make sure to enter the correct Truck && Trailer Numbers", 5, 122);
            put(t, this.groupBox3, "Driver App Setup", 1075, 300, 341, 160); this.groupBox3.Visible = false;
            put(this.groupBox3, this.button8, "Click Here For App Setup", 130, 31, 230, 30);
            // The two browser controls are shrunk to 20 x 20 and then hidden on the next line.
            put(this.groupBox3, this.webBrowser2, null, 2, 39, 20, 20); put(this.groupBox3, this.webBrowser1, null, 163, 54, 20, 20);
            this.webBrowser1.Visible = this.webBrowser2.Visible = false;
            // The empty caption with no width leaves this label autosized around no text.
            put(this.groupBox3, this.label69, "", 5, 82);
            put(this.groupBox3, this.label68, "App Password:", 5, 104); put(this.groupBox3, this.textBox5, null, 129, 103, 200);
            put(this.groupBox3, this.label67, "Double Click password to send a login info email message", 5, 134);

            // Buttons get explicit widths and heights. put turns on AutoSize only for labels and
            // check boxes, so these sizes stay fixed.
            put(t, this.btnAssignDispatcherToDriver, "Click To Assign Dispatcher To Driver", 1171, 593, 245, 36);
            put(t, this.btnSendAppSettings, "Send App Settings", 970, 635, 195, 36); this.btnSendAppSettings.Visible = false;
            put(t, this.btnDispatcherSaveData, "Save Dispatcher Data", 1221, 635, 195, 36);
            // A Bottom|Right anchor keeps both buttons at a fixed distance from the tab's
            // lower-right corner when it is resized.
            this.btnDispatcherSaveData.Anchor = this.btnAssignDispatcherToDriver.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            // Each += adds another subscription. If this method ran twice on one form, every
            // handler would fire twice per event.
            this.cbxDispatcherNewDispatcher.CheckedChanged += new System.EventHandler(this.cbxDispatcherNewDispatcher_CheckedChanged);
            this.dgvDispatcherList.CellContentClick += new DataGridViewCellEventHandler(this.dgvDispatcherList_CellContentClick);
            this.dgvDispatcherDocuments.CellContentClick += new DataGridViewCellEventHandler(this.dgvDispatcherDocuments_CellContentClick);
            this.dgvDispatcherDocuments.DataSourceChanged += new System.EventHandler(this.dgvDispatcherDocuments_DataSourceChanged);
            this.btnDispatcherSaveData.Click += new System.EventHandler(this.btnDispatcherSaveData_Click);
            this.btnAssignDispatcherToDriver.Click += new System.EventHandler(this.btnAssignDispatcherToDriver_Click);

            // Controls placed here get their field name, as the other parts give theirs.
            foreach (var f in typeof(frmQuickSetup).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
                if (f.GetValue(this) is Control c && string.IsNullOrEmpty(c.Name)) c.Name = f.Name;
        }

        /// <summary>
        /// Adds c to parent at (x, y); a width of 0 keeps the default size, and labels without a
        /// width size to their text.
        /// </summary>
        private static void put(Control parent, Control c, string text, int x, int y, int w = 0, int h = 0, float fontSize = 10F)
        {
            c.Font = new Font("Franklin Gothic Demi", c is GroupBox ? 12F : fontSize);
            c.Location = new Point(x, y);
            // A height of 0 keeps the control's current height, read after the font change. For
            // example, width 321 yields Size(321, c.Height).
            if (w > 0) c.Size = new Size(w, h > 0 ? h : c.Height);
            // Null leaves the existing caption untouched, while "" clears it.
            if (text != null) c.Text = text;
            // AutoSize is turned on only when no width is given. A label or check box that is
            // passed a width keeps that fixed size.
            if ((c is Label || c is CheckBox) && w == 0) c.AutoSize = true;
            if (c is GroupBox) c.BackColor = SystemColors.ActiveCaption;
            // The Contains check keeps a control that is already in this parent at its current
            // place in the collection. A control from a different parent is moved here.
            if (!parent.Controls.Contains(c)) parent.Controls.Add(c);
        }
    }
}
