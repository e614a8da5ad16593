/*
 * Configures the last block of the quick-setup form's design-time state. It covers an email
 * settings area (a grid of extra addresses with a website field, four rows that each pair a
 * selection combo box with a Save button, and buttons for credentials, file transfer and API
 * requests), a broker settings page with one request button, a settlement page with two check
 * boxes, several standalone controls and two hidden overlay panels, and the form's own size,
 * scaling, icon and child order. Each control is placed in coordinates relative to the container
 * it is added to. All tool tips go through the one toolTip1 component, and clicks, focus exits,
 * check changes and date changes are routed to handler methods of this partial class. Once every
 * property is set, the method releases each container's suspended layout and ends initialization
 * of each grid and picture box, closing with the form itself, so layout held back while properties
 * changed is worked out only at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Syncfusion.Data.Extensions;

namespace ELNEBEX.UI
{
    public partial class frmQuickSetup : Form
    {
        /// <summary>
        /// Resumes layout and ends grid initialization for the whole form, so it must run last.
        /// </summary>
        private void InitializeSettingsPagesAndFormLayout()
        {
            // The resource manager is bound to the frmQuickSetup type, so a lookup by key reads
            // the resources compiled for this form; it is used below for the long tool tip of
            // checkBoxFactorBeforeSettle and for the form icon.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQuickSetup));
            // Both cell styles are created before any control is touched, but they are filled in
            // only much later, just before they are assigned to dgvCurrentList. Style 7 becomes
            // its column header style and style 8 the default style for its body cells.
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            // At this point only the alignment and the tool tip of textBoxMotiveAPI are set;
            // centered alignment puts whatever is typed in the middle of the box rather than
            // against its left edge.
            this.textBoxMotiveAPI.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Every tool tip in this method shares toolTip1; calling SetToolTip again for the same
            // control replaces its earlier text rather than adding a second tip.
            this.toolTip1.SetToolTip(this.textBoxMotiveAPI, "Motive API from the portal");
            // A Button paints this BackColor only while UseVisualStyleBackColor is false, as set a
            // few lines below. If that flag were switched to true, the themed button face would
            // replace the GradientActiveCaption color, and the same holds for every colored button
            // in this method.
            this.buttonSaveMotiveAPI.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            // With the Popup flat style the button draws flat until the pointer moves over it, and
            // then it shows a raised border.
            this.buttonSaveMotiveAPI.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            // The font size is given in points, so its pixel size follows the screen DPI; the
            // trailing byte 0 is the GDI character set value that Font uses for ANSI.
            this.buttonSaveMotiveAPI.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Coordinates are relative to the container the button is added to. This button and
            // btnRequestMotiveAPI share x 454 and the 264 x 36 size, so within one parent they
            // stack in a column: the request button covers y 116 to 152, and this one covers y 224
            // to 260, 72 pixels lower.
            this.buttonSaveMotiveAPI.Location = new System.Drawing.Point(454, 224);
            this.buttonSaveMotiveAPI.Name = "buttonSaveMotiveAPI";
            this.buttonSaveMotiveAPI.Size = new System.Drawing.Size(264, 36);
            this.buttonSaveMotiveAPI.TabIndex = 496;
            this.buttonSaveMotiveAPI.Text = "Click here to Save the Motive API";
            this.toolTip1.SetToolTip(this.buttonSaveMotiveAPI, "Click here to create email for requesting the Motive API for the log book");
            this.buttonSaveMotiveAPI.UseVisualStyleBackColor = false;
            // Handlers are attached with +=, so this method must run only once per form instance.
            // A second run would subscribe buttonSaveMotiveAPI_Click again, and each click would
            // then invoke it twice; the same applies to every += below.
            this.buttonSaveMotiveAPI.Click += new System.EventHandler(this.buttonSaveMotiveAPI_Click);
            // 
            // btnRequestMotiveAPI
            // 
            this.btnRequestMotiveAPI.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnRequestMotiveAPI.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRequestMotiveAPI.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRequestMotiveAPI.Location = new System.Drawing.Point(454, 116);
            this.btnRequestMotiveAPI.Name = "btnRequestMotiveAPI";
            this.btnRequestMotiveAPI.Size = new System.Drawing.Size(264, 36);
            // TabIndex values are compared only among children of the same parent, so 472 here
            // does not clash with the same value on btnEmailCredentialsSetup and
            // btnGetFileTransferSetup, each of which is the only child of its own group box.
            this.btnRequestMotiveAPI.TabIndex = 472;
            this.btnRequestMotiveAPI.Text = "Click here to request Motive API";
            this.toolTip1.SetToolTip(this.btnRequestMotiveAPI, "Click here to create email for requesting the Motive API for the log book");
            this.btnRequestMotiveAPI.UseVisualStyleBackColor = false;
            this.btnRequestMotiveAPI.Click += new System.EventHandler(this.btnRequestMotiveAPI_Click);
            // 
            // groupBox41
            // 
            this.groupBox41.BackColor = System.Drawing.SystemColors.ActiveCaption;
            // Adding textBox3, label308 and dataGridView2 makes groupBox41 their parent. Their
            // Location values below are therefore measured from the group box's top-left corner,
            // and moving the group box moves all three with it.
            this.groupBox41.Controls.Add(this.textBox3);
            this.groupBox41.Controls.Add(this.label308);
            this.groupBox41.Controls.Add(this.dataGridView2);
            this.groupBox41.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            // Font is inherited by children that set none of their own. dataGridView2 sets no Font
            // here, so it takes this 12-point font, while textBox3 and label308 override it with
            // their own 10-point font.
            this.groupBox41.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.groupBox41.Location = new System.Drawing.Point(28, 23);
            this.groupBox41.Name = "groupBox41";
            // The 420 x 275 box at (28, 23) spans x 28 to 448. It is tall enough for the 198-pixel
            // grid starting at y 33 plus the website row beneath it, which ends near y 262.
            this.groupBox41.Size = new System.Drawing.Size(420, 275);
            this.groupBox41.TabIndex = 495;
            // TabStop false keeps the Tab key from stopping on the group box itself; its child
            // controls still take focus in their own TabIndex order.
            this.groupBox41.TabStop = false;
            // In WinForms text a single & marks the next letter as a keyboard mnemonic, so the
            // doubled && is needed to show a literal ampersand. The caption displays as
            // "Additional Email Addresses & Website".
            this.groupBox41.Text = "Additional Email Addresses && Website";
            // 
            // textBox3
            // 
            this.textBox3.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // In the website row, label308 sits at y 241 and textBox3 at y 239. The label is 20
            // pixels tall and the box 23, so the 2-pixel offset roughly centers the label against
            // the text box.
            this.textBox3.Location = new System.Drawing.Point(91, 239);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(320, 23);
            this.textBox3.TabIndex = 33;
            this.textBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label308
            // 
            this.label308.AutoEllipsis = true;
            // With AutoSize true the label widens to fit its text, so AutoEllipsis has an effect
            // only if AutoSize is turned off and the text no longer fits.
            this.label308.AutoSize = true;
            this.label308.BackColor = System.Drawing.Color.LightGray;
            this.label308.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label308.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label308.Location = new System.Drawing.Point(7, 241);
            this.label308.Name = "label308";
            // For an AutoSize label this Size is only the last measured value. The label
            // recomputes it from its text and font at layout time, so editing these numbers alone
            // does not resize it.
            this.label308.Size = new System.Drawing.Size(64, 20);
            this.label308.TabIndex = 87;
            this.label308.Text = "Website:";
            // 
            // dataGridView2
            // 
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Location = new System.Drawing.Point(10, 33);
            this.dataGridView2.Name = "dataGridView2";
            // The grid spans x 10 to 412 inside the 420-pixel group box. Its bottom edge at y 231
            // (33 + 198) stays clear of the website row, which begins at y 239.
            this.dataGridView2.Size = new System.Drawing.Size(402, 198);
            this.dataGridView2.TabIndex = 32;
            // 
            // groupBoxEmailCredentialsSetup
            // 
            this.groupBoxEmailCredentialsSetup.BackColor = System.Drawing.Color.Orange;
            // This orange box holds only btnEmailCredentialsSetup, sized to leave a small margin
            // around it, in the same way groupBox40 holds btnGetFileTransferSetup.
            this.groupBoxEmailCredentialsSetup.Controls.Add(this.btnEmailCredentialsSetup);
            this.groupBoxEmailCredentialsSetup.Font = new System.Drawing.Font("Calibri", 10F);
            // At x 365 with width 317, its right edge lands at 682, matching the right edge of
            // groupBoxEmailSetups (28 + 654). It shares y 446 and its size with groupBox40, so the
            // two line up as a bottom row.
            this.groupBoxEmailCredentialsSetup.Location = new System.Drawing.Point(365, 446);
            this.groupBoxEmailCredentialsSetup.Name = "groupBoxEmailCredentialsSetup";
            this.groupBoxEmailCredentialsSetup.Size = new System.Drawing.Size(317, 64);
            this.groupBoxEmailCredentialsSetup.TabIndex = 479;
            this.groupBoxEmailCredentialsSetup.TabStop = false;
            this.groupBoxEmailCredentialsSetup.Text = "Email Credentials Setup";
            // 
            // btnEmailCredentialsSetup
            // 
            this.btnEmailCredentialsSetup.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnEmailCredentialsSetup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEmailCredentialsSetup.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Inside the 317 x 64 box, the 299 x 36 button at (10, 21) leaves 8 pixels on the
            // right (317 − 10 − 299) and 7 at the bottom (64 − 21 − 36), with the top 21 pixels
            // left for the caption.
            this.btnEmailCredentialsSetup.Location = new System.Drawing.Point(10, 21);
            this.btnEmailCredentialsSetup.Name = "btnEmailCredentialsSetup";
            this.btnEmailCredentialsSetup.Size = new System.Drawing.Size(299, 36);
            this.btnEmailCredentialsSetup.TabIndex = 472;
            this.btnEmailCredentialsSetup.Text = "Click here to setup emails for automation";
            this.btnEmailCredentialsSetup.UseVisualStyleBackColor = false;
            this.btnEmailCredentialsSetup.Click += new System.EventHandler(this.btnEmailCredentialsSetup_Click);
            // 
            // groupBoxEmailSetups
            // 
            this.groupBoxEmailSetups.BackColor = System.Drawing.Color.Orange;
            // The twelve children form four rows, each with a label, a combo box and a Save
            // button, for POD, Rate Con, Safety and Accounts emails. The order of these Add calls
            // sets only z-order; the Location values decide which row each control lands in.
            this.groupBoxEmailSetups.Controls.Add(this.label304);
            this.groupBoxEmailSetups.Controls.Add(this.btnSaveAccounts_Email);
            this.groupBoxEmailSetups.Controls.Add(this.cmbSelectAccount_Email);
            this.groupBoxEmailSetups.Controls.Add(this.label305);
            this.groupBoxEmailSetups.Controls.Add(this.label306);
            this.groupBoxEmailSetups.Controls.Add(this.cmbSelectPOD_Email);
            this.groupBoxEmailSetups.Controls.Add(this.btnSaveSafety_Email);
            this.groupBoxEmailSetups.Controls.Add(this.label307);
            this.groupBoxEmailSetups.Controls.Add(this.btnSaveRateCon_Email);
            this.groupBoxEmailSetups.Controls.Add(this.cmbSelectRateCon_Email);
            this.groupBoxEmailSetups.Controls.Add(this.btnSavePOD_Email);
            this.groupBoxEmailSetups.Controls.Add(this.cmbSelectSafety_Email);
            this.groupBoxEmailSetups.Font = new System.Drawing.Font("Calibri", 10F);
            // At (28, 317) with a height of 125, the box ends at y 442, just above the bottom row
            // of group boxes at y 446.
            this.groupBoxEmailSetups.Location = new System.Drawing.Point(28, 317);
            this.groupBoxEmailSetups.Name = "groupBoxEmailSetups";
            this.groupBoxEmailSetups.Size = new System.Drawing.Size(654, 125);
            this.groupBoxEmailSetups.TabIndex = 478;
            this.groupBoxEmailSetups.TabStop = false;
            this.groupBoxEmailSetups.Text = "Email Setups";
            // 
            // label304
            // 
            this.label304.AutoSize = true;
            this.label304.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            // Rows step by 25 pixels: the combo boxes and Save buttons sit at y 17, 42, 67 and 92,
            // and each label sits 3 pixels lower at 20, 45, 70 and 95. This offset lines up the
            // 17-pixel label text with the 23-pixel combo box beside it.
            this.label304.Location = new System.Drawing.Point(9, 95);
            this.label304.Name = "label304";
            this.label304.Size = new System.Drawing.Size(139, 17);
            this.label304.TabIndex = 430;
            this.label304.Text = "Select Accounts email:";
            // 
            // btnSaveAccounts_Email
            // 
            this.btnSaveAccounts_Email.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnSaveAccounts_Email.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            // Every Save button starts at x 558, two pixels past the right edge of its combo box,
            // which runs from x 169 to 556 (169 + 387). Widening a combo box means shifting its
            // button by the same amount.
            this.btnSaveAccounts_Email.Location = new System.Drawing.Point(558, 92);
            this.btnSaveAccounts_Email.Name = "btnSaveAccounts_Email";
            this.btnSaveAccounts_Email.Size = new System.Drawing.Size(82, 25);
            this.btnSaveAccounts_Email.TabIndex = 432;
            this.btnSaveAccounts_Email.Text = "Save";
            this.btnSaveAccounts_Email.UseVisualStyleBackColor = false;
            this.btnSaveAccounts_Email.Click += new System.EventHandler(this.btnSaveAccounts_Email_Click);
            // 
            // cmbSelectAccount_Email
            // 
            this.cmbSelectAccount_Email.BackColor = System.Drawing.SystemColors.Info;
            this.cmbSelectAccount_Email.Font = new System.Drawing.Font("Calibri", 10F);
            this.cmbSelectAccount_Email.FormattingEnabled = true;
            // The list starts with exactly two entries, "Yes" and "No". DropDownStyle is not set,
            // so the default DropDown style applies, and a user may also type text that is not in
            // the list; the same holds for the other three combo boxes.
            this.cmbSelectAccount_Email.Items.AddRange(new object[] {
            "Yes",
            "No"});
            this.cmbSelectAccount_Email.Location = new System.Drawing.Point(169, 92);
            this.cmbSelectAccount_Email.Name = "cmbSelectAccount_Email";
            this.cmbSelectAccount_Email.Size = new System.Drawing.Size(387, 23);
            this.cmbSelectAccount_Email.TabIndex = 431;
            this.toolTip1.SetToolTip(this.cmbSelectAccount_Email, "Select and save email for Accounts");
            // 
            // label305
            // 
            this.label305.AutoSize = true;
            this.label305.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label305.Location = new System.Drawing.Point(9, 70);
            this.label305.Name = "label305";
            this.label305.Size = new System.Drawing.Size(121, 17);
            this.label305.TabIndex = 427;
            this.label305.Text = "Select Safety email:";
            // 
            // label306
            // 
            this.label306.AutoSize = true;
            this.label306.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label306.Location = new System.Drawing.Point(10, 20);
            this.label306.Name = "label306";
            this.label306.Size = new System.Drawing.Size(109, 17);
            // label306 and label307 share TabIndex 422. Equal values are allowed, and labels do
            // not take focus, so the duplicate has no effect on tabbing.
            this.label306.TabIndex = 422;
            this.label306.Text = "Select POD email:";
            // 
            // cmbSelectPOD_Email
            // 
            this.cmbSelectPOD_Email.BackColor = System.Drawing.SystemColors.Info;
            this.cmbSelectPOD_Email.Font = new System.Drawing.Font("Calibri", 10F);
            this.cmbSelectPOD_Email.FormattingEnabled = true;
            this.cmbSelectPOD_Email.Items.AddRange(new object[] {
            "Yes",
            "No"});
            this.cmbSelectPOD_Email.Location = new System.Drawing.Point(169, 17);
            this.cmbSelectPOD_Email.Name = "cmbSelectPOD_Email";
            this.cmbSelectPOD_Email.Size = new System.Drawing.Size(387, 23);
            // cmbSelectPOD_Email and cmbSelectRateCon_Email both use 423, and the POD, Rate Con
            // and Safety Save buttons all use 429. With equal values, these numbers alone do not
            // decide which of those controls the Tab key reaches first.
            this.cmbSelectPOD_Email.TabIndex = 423;
            this.toolTip1.SetToolTip(this.cmbSelectPOD_Email, "Select and save email for PODs/BOLs");
            // 
            // btnSaveSafety_Email
            // 
            this.btnSaveSafety_Email.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnSaveSafety_Email.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.btnSaveSafety_Email.Location = new System.Drawing.Point(558, 67);
            this.btnSaveSafety_Email.Name = "btnSaveSafety_Email";
            this.btnSaveSafety_Email.Size = new System.Drawing.Size(82, 25);
            this.btnSaveSafety_Email.TabIndex = 429;
            this.btnSaveSafety_Email.Text = "Save";
            this.btnSaveSafety_Email.UseVisualStyleBackColor = false;
            this.btnSaveSafety_Email.Click += new System.EventHandler(this.btnSaveSafety_Email_Click);
            // 
            // label307
            // 
            this.label307.AutoSize = true;
            this.label307.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label307.Location = new System.Drawing.Point(10, 45);
            this.label307.Name = "label307";
            this.label307.Size = new System.Drawing.Size(137, 17);
            this.label307.TabIndex = 422;
            this.label307.Text = "Select Rate Con email:";
            // 
            // btnSaveRateCon_Email
            // 
            this.btnSaveRateCon_Email.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnSaveRateCon_Email.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.btnSaveRateCon_Email.Location = new System.Drawing.Point(558, 42);
            this.btnSaveRateCon_Email.Name = "btnSaveRateCon_Email";
            this.btnSaveRateCon_Email.Size = new System.Drawing.Size(82, 25);
            this.btnSaveRateCon_Email.TabIndex = 429;
            this.btnSaveRateCon_Email.Text = "Save";
            this.btnSaveRateCon_Email.UseVisualStyleBackColor = false;
            this.btnSaveRateCon_Email.Click += new System.EventHandler(this.btnSaveRateCon_Email_Click);
            // 
            // cmbSelectRateCon_Email
            // 
            this.cmbSelectRateCon_Email.BackColor = System.Drawing.SystemColors.Info;
            this.cmbSelectRateCon_Email.Font = new System.Drawing.Font("Calibri", 10F);
            this.cmbSelectRateCon_Email.FormattingEnabled = true;
            this.cmbSelectRateCon_Email.Items.AddRange(new object[] {
            "Yes",
            "No"});
            this.cmbSelectRateCon_Email.Location = new System.Drawing.Point(169, 42);
            this.cmbSelectRateCon_Email.Name = "cmbSelectRateCon_Email";
            this.cmbSelectRateCon_Email.Size = new System.Drawing.Size(387, 23);
            this.cmbSelectRateCon_Email.TabIndex = 423;
            this.toolTip1.SetToolTip(this.cmbSelectRateCon_Email, "Select and save email for Rate Cons");
            // 
            // btnSavePOD_Email
            // 
            this.btnSavePOD_Email.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnSavePOD_Email.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.btnSavePOD_Email.Location = new System.Drawing.Point(558, 17);
            this.btnSavePOD_Email.Name = "btnSavePOD_Email";
            this.btnSavePOD_Email.Size = new System.Drawing.Size(82, 25);
            this.btnSavePOD_Email.TabIndex = 429;
            this.btnSavePOD_Email.Text = "Save";
            this.btnSavePOD_Email.UseVisualStyleBackColor = false;
            this.btnSavePOD_Email.Click += new System.EventHandler(this.btnSavePOD_Email_Click);
            // 
            // cmbSelectSafety_Email
            // 
            this.cmbSelectSafety_Email.BackColor = System.Drawing.SystemColors.Info;
            this.cmbSelectSafety_Email.Font = new System.Drawing.Font("Calibri", 10F);
            this.cmbSelectSafety_Email.FormattingEnabled = true;
            this.cmbSelectSafety_Email.Items.AddRange(new object[] {
            "Yes",
            "No"});
            this.cmbSelectSafety_Email.Location = new System.Drawing.Point(169, 67);
            this.cmbSelectSafety_Email.Name = "cmbSelectSafety_Email";
            this.cmbSelectSafety_Email.Size = new System.Drawing.Size(387, 23);
            this.cmbSelectSafety_Email.TabIndex = 428;
            this.toolTip1.SetToolTip(this.cmbSelectSafety_Email, "Select and save email for Safety");
            // 
            // groupBox40
            // 
            this.groupBox40.BackColor = System.Drawing.Color.Orange;
            // groupBox40 mirrors groupBoxEmailCredentialsSetup: the same 317 x 64 size, the same y
            // of 446, and one 299 x 36 button at (10, 21).
            this.groupBox40.Controls.Add(this.btnGetFileTransferSetup);
            this.groupBox40.Font = new System.Drawing.Font("Calibri", 10F);
            // Its right edge is at x 345 (28 + 317), which leaves a 20-pixel gap before
            // groupBoxEmailCredentialsSetup at x 365.
            this.groupBox40.Location = new System.Drawing.Point(28, 446);
            this.groupBox40.Name = "groupBox40";
            this.groupBox40.Size = new System.Drawing.Size(317, 64);
            this.groupBox40.TabIndex = 477;
            this.groupBox40.TabStop = false;
            this.groupBox40.Text = "File Transfer Credentials";
            // 
            // btnGetFileTransferSetup
            // 
            this.btnGetFileTransferSetup.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnGetFileTransferSetup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnGetFileTransferSetup.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGetFileTransferSetup.Location = new System.Drawing.Point(10, 21);
            this.btnGetFileTransferSetup.Name = "btnGetFileTransferSetup";
            this.btnGetFileTransferSetup.Size = new System.Drawing.Size(299, 36);
            this.btnGetFileTransferSetup.TabIndex = 472;
            this.btnGetFileTransferSetup.Text = "Click to request File Transfer Credentials";
            this.btnGetFileTransferSetup.UseVisualStyleBackColor = false;
            this.btnGetFileTransferSetup.Click += new System.EventHandler(this.btnGetFileTransferSetup_Click);
            //
            //  tabPage3 (Broker Settings)
            //
            this.tabPage3.Controls.Add(this.buttonRequestDAT_API_Portal);
            // A TabControl positions and sizes its own pages, so this location and the 735 x 520
            // size record what the tab control computes; changing them here does not move the
            // page.
            this.tabPage3.Location = new System.Drawing.Point(4, 24);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(735, 520);
            // TabIndex on a page does not choose its position among the tabs; the page's place in
            // the owning TabControl's TabPages collection decides that.
            this.tabPage3.TabIndex = 3;
            // The trailing spaces are part of the caption, so with the default tab sizing they
            // widen this tab's header.
            this.tabPage3.Text = "Broker Settings   ";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // buttonRequestDAT_API_Portal
            // 
            this.buttonRequestDAT_API_Portal.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.buttonRequestDAT_API_Portal.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonRequestDAT_API_Portal.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The button is centered on the page: (735 − 264) / 2 = 235.5, stored as 235 for x,
            // and (520 − 36) / 2 = 242 for y. No anchor or dock is set, so both numbers must be
            // recomputed if the page or button size changes.
            this.buttonRequestDAT_API_Portal.Location = new System.Drawing.Point(235, 242);
            this.buttonRequestDAT_API_Portal.Name = "buttonRequestDAT_API_Portal";
            this.buttonRequestDAT_API_Portal.Size = new System.Drawing.Size(264, 36);
            this.buttonRequestDAT_API_Portal.TabIndex = 497;
            this.buttonRequestDAT_API_Portal.Text = "Click here to request DAT API";
            this.toolTip1.SetToolTip(this.buttonRequestDAT_API_Portal, "Click here to create email for requesting the DAT API for the Load Board");
            this.buttonRequestDAT_API_Portal.UseVisualStyleBackColor = false;
            this.buttonRequestDAT_API_Portal.Click += new System.EventHandler(this.buttonRequestDAT_API_Portal_Click);
            //*
            //* SETTLEMENT SETTINGS
            //*
            this.tabPageSettlementSettings.Controls.Add(this.checkBoxFactorBeforeSettle);
            // The settlement page holds only these two check boxes. Both get a tool tip below, but
            // only the invoice box has a change handler.
            this.tabPageSettlementSettings.Controls.Add(this.checkBoxInvoiceBeforeSettle);
            this.tabPageSettlementSettings.Location = new System.Drawing.Point(4, 24);
            this.tabPageSettlementSettings.Name = "tabPageSettlementSettings";
            this.tabPageSettlementSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSettlementSettings.Size = new System.Drawing.Size(735, 520);
            this.tabPageSettlementSettings.TabIndex = 4;
            this.tabPageSettlementSettings.Text = "Settlement Settings";
            this.tabPageSettlementSettings.UseVisualStyleBackColor = true;
            //
            // checkBoxFactorBeforeSettle
            //
            this.checkBoxFactorBeforeSettle.AutoSize = true;
            // The invoice check box sits above this one (y 52 against y 82) and has TabIndex 0
            // against 1, so both the visual order and the Tab order put the invoice option first.
            this.checkBoxFactorBeforeSettle.Location = new System.Drawing.Point(8, 82);
            this.checkBoxFactorBeforeSettle.Name = "checkBoxFactorBeforeSettle";
            this.checkBoxFactorBeforeSettle.Size = new System.Drawing.Size(278, 21);
            this.checkBoxFactorBeforeSettle.TabIndex = 1;
            this.checkBoxFactorBeforeSettle.Text = "Check to Factor Load Before Settling Driver";
            // The tool tip text comes from the form's resources under the key
            // "checkBoxFactorBeforeSettle.ToolTip", read through the manager created at the top of
            // this method; changing the tip means editing that resource, not this line.
            this.toolTip1.SetToolTip(this.checkBoxFactorBeforeSettle, resources.GetString("checkBoxFactorBeforeSettle.ToolTip"));
            this.checkBoxFactorBeforeSettle.UseVisualStyleBackColor = true;
            //
            // checkBoxInvoiceBeforeSettle
            //
            this.checkBoxInvoiceBeforeSettle.AutoSize = true;
            this.checkBoxInvoiceBeforeSettle.Location = new System.Drawing.Point(8, 52);
            this.checkBoxInvoiceBeforeSettle.Name = "checkBoxInvoiceBeforeSettle";
            this.checkBoxInvoiceBeforeSettle.Size = new System.Drawing.Size(284, 21);
            this.checkBoxInvoiceBeforeSettle.TabIndex = 0;
            this.checkBoxInvoiceBeforeSettle.Text = "Check to Invoice Load Before Settling Driver";
            this.toolTip1.SetToolTip(this.checkBoxInvoiceBeforeSettle, "Loads that have not yet been invoiced will not be available for Driver Settlement");
            this.checkBoxInvoiceBeforeSettle.UseVisualStyleBackColor = true;
            // CheckedChanged is raised whenever Checked changes, including when code assigns it,
            // so filling this box from stored settings also runs
            // checkBoxInvoiceBeforeSettle_CheckedChanged.
            this.checkBoxInvoiceBeforeSettle.CheckedChanged += new System.EventHandler(this.checkBoxInvoiceBeforeSettle_CheckedChanged);
            //
            // richTextBox6
            //
            this.richTextBox6.Location = new System.Drawing.Point(823, 21);
            this.richTextBox6.Name = "richTextBox6";
            this.richTextBox6.Size = new System.Drawing.Size(557, 383);
            this.richTextBox6.TabIndex = 0;
            this.richTextBox6.Text = "";
            // 
            // textBoxAdobeReaderLink
            // 
            this.textBoxAdobeReaderLink.Location = new System.Drawing.Point(108, 639);
            // This text box serves as a link: its Text holds a web address, and clicks go to
            // textBoxAdobeReaderLink_Click, because a TextBox has no built-in link behaviour.
            // ReadOnly is left at its default of false, so the text can still be edited.
            this.textBoxAdobeReaderLink.Name = "textBoxAdobeReaderLink";
            this.textBoxAdobeReaderLink.Size = new System.Drawing.Size(210, 24);
            this.textBoxAdobeReaderLink.TabIndex = 536;
            this.textBoxAdobeReaderLink.Text = "https://get.adobe.com/reader/";
            this.textBoxAdobeReaderLink.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxAdobeReaderLink.Click += new System.EventHandler(this.textBoxAdobeReaderLink_Click);
            // 
            // dateTimeLoadDisplayStartDate
            // 
            this.dateTimeLoadDisplayStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // The Short format shows only the date, in the current culture's short date pattern;
            // the time of day is neither shown nor editable, although Value still carries one.
            this.dateTimeLoadDisplayStartDate.Location = new System.Drawing.Point(275, 606);
            this.dateTimeLoadDisplayStartDate.Name = "dateTimeLoadDisplayStartDate";
            this.dateTimeLoadDisplayStartDate.Size = new System.Drawing.Size(102, 24);
            this.dateTimeLoadDisplayStartDate.TabIndex = 535;
            // ValueChanged is raised whenever Value changes, including when code assigns it, so
            // any code that sets the start date also runs
            // dateTimeLoadDisplayStartDate_ValueChanged.
            this.dateTimeLoadDisplayStartDate.ValueChanged += new System.EventHandler(this.dateTimeLoadDisplayStartDate_ValueChanged);
            // 
            // label210
            // 
            this.label210.AutoEllipsis = true;
            this.label210.AutoSize = true;
            this.label210.BackColor = System.Drawing.Color.LightGray;
            this.label210.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label210.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The edit-window row reads "Edit Loads Up To:", then the number, then "days".
            // label210 spans x 108 to 229, txtEditLoadsUpTo_Days spans x 231 to 266, and label227
            // starts at x 266, with the labels 3 pixels below the text box's y of 575.
            this.label210.Location = new System.Drawing.Point(108, 578);
            this.label210.Name = "label210";
            this.label210.Size = new System.Drawing.Size(121, 20);
            this.label210.TabIndex = 517;
            this.label210.Text = "Edit Loads Up To:";
            // 
            // txtEditLoadsUpTo_Days
            // 
            this.txtEditLoadsUpTo_Days.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // CharacterCasing Upper changes only letters, so a typed "12d" shows as "12D" while
            // digits pass through unchanged. Nothing here limits the box to numbers or sets a
            // maximum length; the 35-pixel width limits only what is visible.
            this.txtEditLoadsUpTo_Days.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEditLoadsUpTo_Days.Location = new System.Drawing.Point(231, 575);
            this.txtEditLoadsUpTo_Days.Name = "txtEditLoadsUpTo_Days";
            this.txtEditLoadsUpTo_Days.Size = new System.Drawing.Size(35, 23);
            this.txtEditLoadsUpTo_Days.TabIndex = 516;
            this.txtEditLoadsUpTo_Days.Text = "180";
            // Leave is raised when focus moves away from the box, not on each keystroke, so a
            // partly typed value such as "18" on the way to "185" never reaches
            // txtEditLoadsUpTo_Days_Leave.
            this.txtEditLoadsUpTo_Days.Leave += new System.EventHandler(this.txtEditLoadsUpTo_Days_Leave);
            // 
            // label291
            // 
            this.label291.AutoEllipsis = true;
            this.label291.AutoSize = true;
            this.label291.BackColor = System.Drawing.Color.LightGray;
            this.label291.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label291.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // This block steps down roughly 31 to 33 pixels per row: the edit window at y 575, the
            // start date picker at y 606 with its label at 609, and the link box at y 639.
            this.label291.Location = new System.Drawing.Point(108, 609);
            this.label291.Name = "label291";
            this.label291.Size = new System.Drawing.Size(163, 20);
            this.label291.TabIndex = 534;
            this.label291.Text = "Load Display Start Date:";
            // 
            // label227
            // 
            this.label227.AutoEllipsis = true;
            this.label227.AutoSize = true;
            this.label227.BackColor = System.Drawing.Color.LightGray;
            this.label227.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label227.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label227.Location = new System.Drawing.Point(266, 578);
            this.label227.Name = "label227";
            this.label227.Size = new System.Drawing.Size(39, 20);
            this.label227.TabIndex = 518;
            this.label227.Text = "days";
            // 
            // panel_ID_Decoder
            // 
            this.panel_ID_Decoder.BackColor = System.Drawing.Color.Yellow;
            // The yellow panel holds only lblLoadInfoIDDecoder. At (0, 104) and 673 pixels wide,
            // it covers a strip across the left of its parent when shown.
            this.panel_ID_Decoder.Controls.Add(this.lblLoadInfoIDDecoder);
            this.panel_ID_Decoder.Location = new System.Drawing.Point(0, 104);
            this.panel_ID_Decoder.Name = "panel_ID_Decoder";
            this.panel_ID_Decoder.Size = new System.Drawing.Size(673, 100);
            this.panel_ID_Decoder.TabIndex = 507;
            // Both the panel and its label start hidden. Making only the panel visible shows an
            // empty yellow box, because a child stays invisible until its own Visible is also
            // true.
            this.panel_ID_Decoder.Visible = false;
            // 
            // lblLoadInfoIDDecoder
            // 
            this.lblLoadInfoIDDecoder.AutoSize = true;
            this.lblLoadInfoIDDecoder.BackColor = System.Drawing.Color.Yellow;
            this.lblLoadInfoIDDecoder.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F);
            this.lblLoadInfoIDDecoder.Location = new System.Drawing.Point(3, 4);
            this.lblLoadInfoIDDecoder.Name = "lblLoadInfoIDDecoder";
            this.lblLoadInfoIDDecoder.Size = new System.Drawing.Size(93, 21);
            this.lblLoadInfoIDDecoder.TabIndex = 31;
            this.lblLoadInfoIDDecoder.Text = "ID_Decoder";
            this.lblLoadInfoIDDecoder.Visible = false;
            // 
            // panelCurrentList
            // 
            this.panelCurrentList.Controls.Add(this.lblListItemName);
            // panelCurrentList is a hidden pop-up: a caption label, a grid and a close button in a
            // 188 x 218 area at (0, 246).
            this.panelCurrentList.Controls.Add(this.btnCurrentListClose);
            this.panelCurrentList.Controls.Add(this.dgvCurrentList);
            this.panelCurrentList.Location = new System.Drawing.Point(0, 246);
            this.panelCurrentList.Name = "panelCurrentList";
            this.panelCurrentList.Size = new System.Drawing.Size(188, 218);
            this.panelCurrentList.TabIndex = 508;
            // The panel starts hidden, and so does its close button, so showing the panel with its
            // button takes setting Visible on both.
            this.panelCurrentList.Visible = false;
            // 
            // lblListItemName
            // 
            this.lblListItemName.AutoEllipsis = true;
            this.lblListItemName.AutoSize = true;
            this.lblListItemName.BackColor = System.Drawing.Color.LightGray;
            this.lblListItemName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblListItemName.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblListItemName.Location = new System.Drawing.Point(7, 6);
            this.lblListItemName.Name = "lblListItemName";
            this.lblListItemName.Size = new System.Drawing.Size(105, 20);
            this.lblListItemName.TabIndex = 473;
            this.lblListItemName.Text = "List Item Name";
            // 
            // btnCurrentListClose
            // 
            this.btnCurrentListClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            // With Bottom and Right anchoring, the button keeps its distances to the panel's
            // bottom and right edges when the panel is resized: 218 − (190 + 23) = 5 pixels below
            // and 188 − (110 + 75) = 3 pixels to the right.
            this.btnCurrentListClose.Location = new System.Drawing.Point(110, 190);
            this.btnCurrentListClose.Name = "btnCurrentListClose";
            this.btnCurrentListClose.Size = new System.Drawing.Size(75, 23);
            this.btnCurrentListClose.TabIndex = 1;
            this.btnCurrentListClose.Text = "Close";
            this.btnCurrentListClose.UseVisualStyleBackColor = true;
            this.btnCurrentListClose.Visible = false;
            // 
            // dgvCurrentList
            // 
            this.dgvCurrentList.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            // Headers wrap (WrapMode True) while body cells do not, because style 8 sets False
            // below. Combined with ColumnHeadersHeightSizeMode AutoSize, the header row grows to
            // fit a caption wrapped onto two lines instead of clipping it.
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCurrentList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvCurrentList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // Body cells take the Window and ControlText system colors, so rows follow the user's
            // system color scheme rather than fixed colors.
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCurrentList.DefaultCellStyle = dataGridViewCellStyle8;
            // The grid is anchored on all four sides, so it stretches with panelCurrentList. From
            // (3, 30) at 182 x 154, it keeps 3 pixels to the right edge (188 − 185) and 34 pixels
            // to the bottom (218 − 184), which leaves room for the close button row at y 190.
            this.dgvCurrentList.Location = new System.Drawing.Point(3, 30);
            this.dgvCurrentList.Name = "dgvCurrentList";
            this.dgvCurrentList.Size = new System.Drawing.Size(182, 154);
            this.dgvCurrentList.TabIndex = 0;
            // 
            // lblSetupScreenName
            // 
            this.lblSetupScreenName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // Anchored to the bottom and left, this banner keeps its distance from the form's
            // bottom edge when the form is resized. At y 694 with a height of 47, it ends at y
            // 741, inside the 749-pixel client height.
            this.lblSetupScreenName.AutoSize = true;
            this.lblSetupScreenName.BackColor = System.Drawing.Color.Yellow;
            this.lblSetupScreenName.Font = new System.Drawing.Font("Franklin Gothic Demi", 30F);
            this.lblSetupScreenName.Location = new System.Drawing.Point(681, 694);
            this.lblSetupScreenName.Name = "lblSetupScreenName";
            this.lblSetupScreenName.Size = new System.Drawing.Size(230, 47);
            this.lblSetupScreenName.TabIndex = 515;
            this.lblSetupScreenName.Text = "Truck Setup";
            this.lblSetupScreenName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // The label starts hidden, with "Truck Setup" only as its initial caption; showing it
            // means setting Visible to true and, where needed, Text.
            this.lblSetupScreenName.Visible = false;
            // 
            // btnSetupAddNewDocument
            // 
            this.btnSetupAddNewDocument.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.btnSetupAddNewDocument.Location = new System.Drawing.Point(634, 779);
            this.btnSetupAddNewDocument.Name = "btnSetupAddNewDocument";
            this.btnSetupAddNewDocument.Size = new System.Drawing.Size(318, 26);
            this.btnSetupAddNewDocument.TabIndex = 516;
            this.btnSetupAddNewDocument.Text = "Click To Upload Documents";
            this.btnSetupAddNewDocument.UseVisualStyleBackColor = true;
            this.btnSetupAddNewDocument.Click += new System.EventHandler(this.btnSetupAddNewDocument_Click);
            // 
            // frmQuickSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            // AutoScaleMode Font with AutoScaleDimensions of 6 x 13 records that the layout was
            // made for a font averaging 6 x 13 pixels per character. If the running font measures,
            // say, 7 x 15, every control and the client area are scaled by 7/6 across and 15/13
            // down, so the 1370-pixel width becomes about 1598.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            // ClientSize excludes the title bar and borders, so the outer window is larger than
            // 1370 x 749.
            this.ClientSize = new System.Drawing.Size(1370, 749);
            // Add order sets z-order: the first control added sits on top. btnSetupAddNewDocument
            // and lblSetupScreenName are therefore drawn above everything else, and
            // tabControlQuickSetup, added last, is at the bottom.
            this.Controls.Add(this.btnSetupAddNewDocument);
            this.Controls.Add(this.lblSetupScreenName);
            this.Controls.Add(this.tabControlFullSetup);
            this.Controls.Add(this.btnGetFullSetupScreen);
            this.Controls.Add(this.groupBox1);
            // panel_ID_Decoder and panelCurrentList are added before tabControlQuickSetup, so they
            // appear over it when made visible. Moving these Add calls after it would hide the
            // overlays behind the tab control wherever they overlap.
            this.Controls.Add(this.panel_ID_Decoder);
            this.Controls.Add(this.panelCurrentList);
            this.Controls.Add(this.tabControlQuickSetup);
            // The icon is read from the form's resources under the key "$this.Icon", through the
            // same manager that supplied the factor check box's tool tip.
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmQuickSetup";
            // CenterScreen centers the window on the current display when it is first shown, so no
            // Location is set for the form.
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ELNEBEX - Quick Setup";
            // Load is raised just before the form is first shown, so frmQuickSetup_Load sees the
            // controls in the state set here, unless something changes them in between.
            this.Load += new System.EventHandler(this.frmQuickSetup_Load);
            // ResumeLayout(false) lifts the layout suspension on a control without running the
            // layout requests that built up while it was suspended. The PerformLayout that follows
            // many of these calls then forces one layout pass for that container.
            this.tabControlQuickSetup.ResumeLayout(false);
            this.tabPageQuickDispatcher.ResumeLayout(false);
            this.tabPageQuickDispatcher.PerformLayout();
            this.tabPageQuickDriver.ResumeLayout(false);
            this.tabPageQuickDriver.PerformLayout();
            this.tabPageQuickTruck.ResumeLayout(false);
            this.tabPageQuickTruck.PerformLayout();
            this.tabPageQuickTrailer.ResumeLayout(false);
            this.tabPageQuickTrailer.PerformLayout();
            this.tabPageQuickBroker.ResumeLayout(false);
            this.tabPageQuickBroker.PerformLayout();
            // Layout suspension is counted per control, so each ResumeLayout here balances one
            // SuspendLayout on the same control. A control left with an unbalanced suspension
            // would keep ignoring layout requests.
            this.groupBox1.ResumeLayout(false);
            this.tabControlFullSetup.ResumeLayout(false);
            // After the brokers page, EndInit closes the initialization batch of each of its
            // grids, so settings applied to a DataGridView during setup take effect together; each
            // EndInit must match one BeginInit on the same object.
            this.tabPageBrokers.ResumeLayout(false);
            this.tabPageBrokers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBrokerSearchResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompanyCrashes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompanyInspections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompanySelectedData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompanySearchResults)).EndInit();
            // The drivers, dispatchers, trucks, trailers and owners pages follow one pattern: each
            // closes its page, its list panel, its list, holder and documents grids, and several
            // group boxes.
            this.tabPageDrivers.ResumeLayout(false);
            this.tabPageDrivers.PerformLayout();
            this.panel_Drivers.ResumeLayout(false);
            this.panel_Drivers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDriverList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDriverDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDriversHolder)).EndInit();
            this.groupBoxDepositAccount.ResumeLayout(false);
            this.groupBoxDepositAccount.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            this.groupBoxDriverContract.ResumeLayout(false);
            this.groupBoxDriverContract.PerformLayout();
            this.groupBoxPayPlan.ResumeLayout(false);
            this.groupBoxPayPlan.PerformLayout();
            this.groupBoxDriverStartLast.ResumeLayout(false);
            this.groupBoxDriverStartLast.PerformLayout();
            this.tabPageDispatchers.ResumeLayout(false);
            this.tabPageDispatchers.PerformLayout();
            this.groupBox38.ResumeLayout(false);
            this.groupBox38.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDispatcherDocuments)).EndInit();
            this.panel_Dispatchers.ResumeLayout(false);
            this.panel_Dispatchers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDispatcherList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDispatchersHolder)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabPageTrucks.ResumeLayout(false);
            this.tabPageTrucks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTruckDocuments)).EndInit();
            this.panel_Trucks.ResumeLayout(false);
            this.panel_Trucks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTruckList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrucksHolder)).EndInit();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.tabPageTrailers.ResumeLayout(false);
            this.tabPageTrailers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrailerDocuments)).EndInit();
            this.panel_Trailers.ResumeLayout(false);
            this.panel_Trailers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrailerList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrailersHolder)).EndInit();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            this.groupBox20.ResumeLayout(false);
            this.groupBox20.PerformLayout();
            this.groupBox22.ResumeLayout(false);
            this.groupBox22.PerformLayout();
            this.groupBox23.ResumeLayout(false);
            this.groupBox23.PerformLayout();
            this.groupBox24.ResumeLayout(false);
            this.groupBox24.PerformLayout();
            this.groupBox25.ResumeLayout(false);
            this.groupBox25.PerformLayout();
            this.tabPageOwners.ResumeLayout(false);
            this.tabPageOwners.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOwnerOwnersTruckList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOwnerAllTrucksList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOwnerDocuments)).EndInit();
            this.panel_Owners.ResumeLayout(false);
            this.panel_Owners.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOwnerList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOwnersHolder)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox26.ResumeLayout(false);
            this.groupBox26.PerformLayout();
            this.tabPageFactoringCompany.ResumeLayout(false);
            this.tabPageFactoringCompany.PerformLayout();
            // The factoring page also ends initialization of dgvPartnerFactoringCompany, which
            // sits inside groupBox37.
            this.groupBox37.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPartnerFactoringCompany)).EndInit();
            this.groupBox35.ResumeLayout(false);
            this.groupBox35.PerformLayout();
            this.groupBox34.ResumeLayout(false);
            this.groupBox34.PerformLayout();
            this.groupBox29.ResumeLayout(false);
            this.groupBox29.PerformLayout();
            this.groupBox33.ResumeLayout(false);
            this.groupBox33.PerformLayout();
            // The bank page also ends initialization of three picture boxes, which implement
            // ISupportInitialize in the same way as the grids.
            this.tabPageBank.ResumeLayout(false);
            this.tabPageBank.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBankAccountList)).EndInit();
            this.groupBox39.ResumeLayout(false);
            this.groupBox39.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBankAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRTNNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBankLineID)).EndInit();
            this.tabPageCompany.ResumeLayout(false);
            this.tabPageCompany.PerformLayout();
            this.groupBox36.ResumeLayout(false);
            this.groupBox36.PerformLayout();
            this.groupBox32.ResumeLayout(false);
            this.groupBox32.PerformLayout();
            this.groupBox27.ResumeLayout(false);
            this.groupBox27.PerformLayout();
            this.groupBox28.ResumeLayout(false);
            this.groupBox28.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompanyAdditionalEmails)).EndInit();
            this.groupBox30.ResumeLayout(false);
            this.groupBox30.PerformLayout();
            this.groupBox31.ResumeLayout(false);
            this.groupBox31.PerformLayout();
            // The settings page closes before its nested tab control and inner pages, followed by
            // dgvStaffUserNames and the password group boxes.
            this.tabPageSettings.ResumeLayout(false);
            this.tabPageSettings.PerformLayout();
            this.panelCancelMessage.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBoxBrokerPacket.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.groupBoxPasswordAdmin.ResumeLayout(false);
            this.groupBoxPasswordAdmin.PerformLayout();
            this.groupBoxPasswordAdminAllOther.ResumeLayout(false);
            this.groupBoxPasswordAdminAllOther.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStaffUserNames)).EndInit();
            // The email settings page is resumed before its group boxes, and dataGridView2 ends
            // initialization only after groupBox41, its parent, has been laid out.
            this.tabPageEmailSettings.ResumeLayout(false);
            this.tabPageEmailSettings.PerformLayout();
            this.groupBox41.ResumeLayout(false);
            this.groupBox41.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            // Of the containers filled in this method, groupBoxEmailCredentialsSetup, groupBox40
            // and tabPage3 each hold a single fixed-size button and get only ResumeLayout.
            // groupBox41, groupBoxEmailSetups, tabPageSettlementSettings, panel_ID_Decoder and
            // panelCurrentList hold AutoSize labels or check boxes and also get PerformLayout.
            this.groupBoxEmailCredentialsSetup.ResumeLayout(false);
            this.groupBoxEmailSetups.ResumeLayout(false);
            this.groupBoxEmailSetups.PerformLayout();
            this.groupBox40.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPageSettlementSettings.ResumeLayout(false);
            this.tabPageSettlementSettings.PerformLayout();

            // The overlay panels are resumed like any other container, even though both start
            // hidden.
            this.panel_ID_Decoder.ResumeLayout(false);
            this.panel_ID_Decoder.PerformLayout();
            this.panelCurrentList.ResumeLayout(false);
            this.panelCurrentList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCurrentList)).EndInit();
            // The form itself is resumed last, after every child container and grid, and its
            // PerformLayout then lays out the top-level controls, including the two anchored
            // bottom controls.
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
