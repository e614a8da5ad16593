/*
 * Lays out the form's sign-in area, re-authorization and MC-switch notices, bottom toolbar, custom
 * title bar, right-click menu and part of a directory search panel. It does this by assigning
 * positions, sizes, fonts, colours, texts and parents to controls already held in Form1's fields.
 * Data flows one way: literals, plus images and text read from Form1's embedded resources, go into
 * control properties. Click, Leave, CheckedChanged, drag and Tick events are wired to Form1
 * handler methods, several of them shared by more than one control. Controls.Add calls set each
 * control's parent, and their order sets z-order; TabIndex values set keyboard order within each
 * parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace ELNEBEX
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets login, toolbar, title bar and menu layout; the controls must be constructed first.
        /// </summary>
        private void InitializeLoginAndContextMenu()
        {
            // The resource manager looks up objects embedded for Form1 by the string keys passed
            // to it below. Only the login picture's two images and the terms check box's text are
            // read through it. Those keys must stay in step with the resource entries, or the
            // lookups find nothing.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            // The three cell styles are created up front but filled in only when
            // dgvDirectoryClickedResults is configured further down. Style 1 becomes its column
            // header style, style 2 its cell style and style 3 its row header style. Each object
            // is assigned to exactly one grid property.
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            // Locations are in pixels, measured from the top-left of the parent's client area. The
            // panel keeps the default Top|Left anchoring, so it stays 804 px from the left and 125
            // px from the top when its parent is resized.
            this.panelReAuthorizeMC.Location = new System.Drawing.Point(804, 125);
            this.panelReAuthorizeMC.Name = "panelReAuthorizeMC";
            this.panelReAuthorizeMC.Size = new System.Drawing.Size(559, 182);
            // A TabIndex only orders controls within the same parent, and the values in this
            // method need not be unique. When two siblings share a value, their order in the
            // parent's Controls collection decides which is reached first.
            this.panelReAuthorizeMC.TabIndex = 407;
            // 
            // labelReAuthorizeMessage
            // 
            this.labelReAuthorizeMessage.AutoSize = true;
            // With AutoSize on, the Size below is only a design-time snapshot. At run time the
            // label resizes to fit its Text and font, so a longer message widens the label rather
            // than wrapping or clipping.
            this.labelReAuthorizeMessage.Location = new System.Drawing.Point(92, 45);
            this.labelReAuthorizeMessage.Name = "labelReAuthorizeMessage";
            this.labelReAuthorizeMessage.Size = new System.Drawing.Size(372, 13);
            this.labelReAuthorizeMessage.TabIndex = 406;
            // The fee amount is part of this fixed text. Nothing in this method computes it, so
            // changing the amount means changing this string.
            this.labelReAuthorizeMessage.Text = "To authorize, there is a $ 50.00 fee plus any outstanding balance from before.";
            // 
            // btnClickForUpdateELNEBEX2
            // 
            this.btnClickForUpdateELNEBEX2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClickForUpdateELNEBEX2.BackColor = System.Drawing.Color.Orange;
            // When Form1 runs under ShowDialog, a click first sets the form's DialogResult to
            // Cancel and then raises the Click handler wired below. The dialog closes after that
            // handler returns unless the handler resets DialogResult to None. On a modeless form
            // the value is only recorded.
            this.btnClickForUpdateELNEBEX2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // GraphicsUnit.Point makes the 12 a size in points, so the text's pixel height grows
            // with the display's DPI.
            this.btnClickForUpdateELNEBEX2.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClickForUpdateELNEBEX2.ForeColor = System.Drawing.Color.Navy;
            this.btnClickForUpdateELNEBEX2.Location = new System.Drawing.Point(168, 94);
            this.btnClickForUpdateELNEBEX2.Name = "btnClickForUpdateELNEBEX2";
            this.btnClickForUpdateELNEBEX2.Size = new System.Drawing.Size(201, 51);
            this.btnClickForUpdateELNEBEX2.TabIndex = 405;
            this.btnClickForUpdateELNEBEX2.Text = "Click here to Pay and Re-Authorize";
            // BackColor is drawn only while UseVisualStyleBackColor is false. With it true, the
            // themed button face would replace the orange set above.
            this.btnClickForUpdateELNEBEX2.UseVisualStyleBackColor = false;
            // The button starts hidden. It has the same size and colours as
            // btnClickForUpdateELNEBEX on the login panel, but different text and its own Click
            // handler.
            this.btnClickForUpdateELNEBEX2.Visible = false;
            this.btnClickForUpdateELNEBEX2.Click += new System.EventHandler(this.btnClickForUpdateELNEBEX2_Click);
            // 
            // panelSwitchFailure
            // 
            this.panelSwitchFailure.BackColor = System.Drawing.Color.Yellow;
            // A Fixed3D border uses a few pixels on each edge of the 341 x 152 panel. Child
            // coordinates start inside that border.
            this.panelSwitchFailure.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // The label is added before its own properties are set, which is harmless. Its
            // Location is measured from this panel, so the (35, 64) set below is a point inside
            // panelSwitchFailure, not on the form.
            this.panelSwitchFailure.Controls.Add(this.labelNotFoundMC);
            this.panelSwitchFailure.Location = new System.Drawing.Point(909, 388);
            this.panelSwitchFailure.Name = "panelSwitchFailure";
            this.panelSwitchFailure.Size = new System.Drawing.Size(341, 152);
            this.panelSwitchFailure.TabIndex = 406;
            // 
            // labelNotFoundMC
            // 
            this.labelNotFoundMC.AutoSize = true;
            this.labelNotFoundMC.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            // (35, 64) roughly centres the label in its panel. Horizontally, 35 + 271 = 306 leaves
            // 341 − 306 = 35 px on the right, matching the 35 px on the left. Vertically, 64 + 24
            // = 88 leaves 152 − 88 = 64 px below, matching the 64 px above. The 3D border trims a
            // little from each side.
            this.labelNotFoundMC.Location = new System.Drawing.Point(35, 64);
            this.labelNotFoundMC.Name = "labelNotFoundMC";
            this.labelNotFoundMC.Size = new System.Drawing.Size(271, 24);
            this.labelNotFoundMC.TabIndex = 406;
            // This text, font and size match labelSwitchingMCs below. They are separate controls,
            // so a wording change has to be made on both.
            this.labelNotFoundMC.Text = "Switching MC, please wait...";
            // 
            // labelSwitchingMCs
            // 
            this.labelSwitchingMCs.AutoSize = true;
            this.labelSwitchingMCs.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.labelSwitchingMCs.Location = new System.Drawing.Point(902, 319);
            this.labelSwitchingMCs.Name = "labelSwitchingMCs";
            this.labelSwitchingMCs.Size = new System.Drawing.Size(271, 24);
            this.labelSwitchingMCs.TabIndex = 405;
            this.labelSwitchingMCs.Text = "Switching MC, please wait...";
            // 
            // labelELNEBEXStartUpPage
            // 
            this.labelELNEBEXStartUpPage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelELNEBEXStartUpPage.AutoSize = true;
            // The 60 pt font drives the auto-sized label to about 712 x 97 px for this text.
            // Longer text makes it wider, growing to the right from x 262.
            this.labelELNEBEXStartUpPage.Font = new System.Drawing.Font("Calibri", 60F);
            this.labelELNEBEXStartUpPage.Location = new System.Drawing.Point(262, 6);
            this.labelELNEBEXStartUpPage.Name = "labelELNEBEXStartUpPage";
            this.labelELNEBEXStartUpPage.Size = new System.Drawing.Size(712, 97);
            this.labelELNEBEXStartUpPage.TabIndex = 404;
            this.labelELNEBEXStartUpPage.Text = "Manage Trucks Right";
            // 
            // panelBaseLogin
            // 
            this.panelBaseLogin.Controls.Add(this.panel1Login);
            // The two login panels are stacked without overlap. panel1Login covers y 8 to 98 and
            // panel2Login starts at y 100, leaving a 2 px strip of panelBaseLogin between them.
            this.panelBaseLogin.Controls.Add(this.panel2Login);
            this.panelBaseLogin.Location = new System.Drawing.Point(186, 127);
            this.panelBaseLogin.Name = "panelBaseLogin";
            this.panelBaseLogin.Size = new System.Drawing.Size(602, 398);
            // panelBaseLogin keeps a fixed 602 x 398 size and the default Top|Left anchoring. The
            // anchoring of its two child panels therefore only matters if code changes this size.
            this.panelBaseLogin.TabIndex = 403;
            // 
            // panel1Login
            // 
            this.panel1Login.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1Login.BackColor = System.Drawing.Color.SteelBlue;
            // The version label, banner and picture are children of panel1Login, so their
            // coordinates are relative to this blue strip.
            this.panel1Login.Controls.Add(this.labelStartUpVersion);
            this.panel1Login.Controls.Add(this.labelELNEBEXLoginBannerMsg);
            this.panel1Login.Controls.Add(this.pictureBox1Login);
            this.panel1Login.Location = new System.Drawing.Point(6, 8);
            this.panel1Login.Name = "panel1Login";
            // The 590 px width inside the 602 px base panel, starting at x 6, leaves a 6 px margin
            // on each side. The Top|Left|Right anchor keeps both side margins when the base panel
            // widens, while the height stays 90.
            this.panel1Login.Size = new System.Drawing.Size(590, 90);
            this.panel1Login.TabIndex = 402;
            // 
            // labelStartUpVersion
            // 
            this.labelStartUpVersion.AutoSize = true;
            this.labelStartUpVersion.Font = new System.Drawing.Font("Franklin Gothic Heavy", 9F);
            this.labelStartUpVersion.Location = new System.Drawing.Point(235, 5);
            this.labelStartUpVersion.Name = "labelStartUpVersion";
            this.labelStartUpVersion.Size = new System.Drawing.Size(94, 16);
            this.labelStartUpVersion.TabIndex = 407;
            this.labelStartUpVersion.Text = "Version 1.94.54";
            // 
            // labelELNEBEXLoginBannerMsg
            // 
            this.labelELNEBEXLoginBannerMsg.AutoSize = true;
            this.labelELNEBEXLoginBannerMsg.Font = new System.Drawing.Font("Franklin Gothic Heavy", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelELNEBEXLoginBannerMsg.ForeColor = System.Drawing.Color.Navy;
            this.labelELNEBEXLoginBannerMsg.Location = new System.Drawing.Point(186, 20);
            this.labelELNEBEXLoginBannerMsg.Name = "labelELNEBEXLoginBannerMsg";
            this.labelELNEBEXLoginBannerMsg.Size = new System.Drawing.Size(223, 52);
            this.labelELNEBEXLoginBannerMsg.TabIndex = 1;
            // The \r\n pair splits the banner into two lines. MiddleCenter centres each line
            // within the label, and AutoSize fits the label's box to the longer line.
            this.labelELNEBEXLoginBannerMsg.Text = "ManageTrucksRight\r\nLogin";
            this.labelELNEBEXLoginBannerMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1Login
            // 
            this.pictureBox1Login.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1Login.BackgroundImage")));
            this.pictureBox1Login.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1Login.Image")));
            this.pictureBox1Login.Location = new System.Drawing.Point(6, 5);
            this.pictureBox1Login.Name = "pictureBox1Login";
            this.pictureBox1Login.Size = new System.Drawing.Size(104, 81);
            // StretchImage scales Image to exactly 104 x 81 px without keeping its aspect ratio. A
            // source image of a different shape appears squeezed or stretched.
            this.pictureBox1Login.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1Login.TabIndex = 0;
            // With TabStop false, Tab never lands on the picture, although it keeps a TabIndex of
            // 0.
            this.pictureBox1Login.TabStop = false;
            // 
            // panel2Login
            // 
            this.panel2Login.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2Login.BackColor = System.Drawing.SystemColors.Control;
            // Earlier Add calls sit higher in z-order, so where siblings overlap the one added
            // first is drawn in front. labelNotAuthorizedMessage (added first) covers part of
            // cmbNewCarrier once that hidden combo is shown. lblSettingUpPleaseWait, added before
            // txtLoginUserName, covers the upper part of the user-name box while both are visible.
            this.panel2Login.Controls.Add(this.labelNotAuthorizedMessage);
            this.panel2Login.Controls.Add(this.btnClickForUpdateELNEBEX);
            this.panel2Login.Controls.Add(this.cmbNewCarrier);
            this.panel2Login.Controls.Add(this.btnLogin);
            this.panel2Login.Controls.Add(this.lblSettingUpPleaseWait);
            this.panel2Login.Controls.Add(this.txtLoginMCNumber);
            this.panel2Login.Controls.Add(this.lblLoginFailed);
            this.panel2Login.Controls.Add(this.label86);
            this.panel2Login.Controls.Add(this.btnLoginCancel);
            this.panel2Login.Controls.Add(this.txtLoginUserName);
            this.panel2Login.Controls.Add(this.label87);
            this.panel2Login.Controls.Add(this.label88);
            this.panel2Login.Controls.Add(this.txtLoginPassword);
            this.panel2Login.Controls.Add(this.checkBoxTermsOfUsePolicies);
            // This panel is anchored on all four sides inside panelBaseLogin. From (6, 100) with
            // size 590 x 292, its right margin is 602 − 596 = 6 px and its bottom margin is 398 −
            // 392 = 6 px, and both hold if the base panel is resized.
            this.panel2Login.Location = new System.Drawing.Point(6, 100);
            this.panel2Login.Name = "panel2Login";
            this.panel2Login.Size = new System.Drawing.Size(590, 292);
            this.panel2Login.TabIndex = 401;
            // 
            // labelNotAuthorizedMessage
            // 
            this.labelNotAuthorizedMessage.AutoSize = true;
            this.labelNotAuthorizedMessage.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNotAuthorizedMessage.ForeColor = System.Drawing.Color.DarkRed;
            this.labelNotAuthorizedMessage.Location = new System.Drawing.Point(186, 6);
            this.labelNotAuthorizedMessage.Name = "labelNotAuthorizedMessage";
            this.labelNotAuthorizedMessage.Size = new System.Drawing.Size(227, 24);
            this.labelNotAuthorizedMessage.TabIndex = 406;
            // This is the same startup text as lblSettingUpPleaseWait. This label sits near the
            // top of the panel (y 6), while the other sits at y 112.
            this.labelNotAuthorizedMessage.Text = "Starting up, please wait....";
            // 
            // btnClickForUpdateELNEBEX
            // 
            this.btnClickForUpdateELNEBEX.BackColor = System.Drawing.Color.Orange;
            // This has the same Cancel dialog result as btnLoginCancel, so under ShowDialog a
            // click also ends a modal run once its handler returns, unless the handler resets
            // DialogResult.
            this.btnClickForUpdateELNEBEX.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClickForUpdateELNEBEX.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClickForUpdateELNEBEX.ForeColor = System.Drawing.Color.Navy;
            // The button fills the bottom-left corner: x 5 to 206 and y 237 to 288, leaving 4 px
            // to the panel's 292 px bottom. It ends just before btnLogin at x 210, so the two
            // never overlap.
            this.btnClickForUpdateELNEBEX.Location = new System.Drawing.Point(5, 237);
            this.btnClickForUpdateELNEBEX.Name = "btnClickForUpdateELNEBEX";
            this.btnClickForUpdateELNEBEX.Size = new System.Drawing.Size(201, 51);
            this.btnClickForUpdateELNEBEX.TabIndex = 404;
            this.btnClickForUpdateELNEBEX.Text = "Click here to Re-Authorize";
            this.btnClickForUpdateELNEBEX.UseVisualStyleBackColor = false;
            // Like its twin on panelReAuthorizeMC, the button starts hidden. Until code shows it,
            // the user cannot reach btnClickForUpdateELNEBEX_Click from this panel.
            this.btnClickForUpdateELNEBEX.Visible = false;
            this.btnClickForUpdateELNEBEX.Click += new System.EventHandler(this.btnClickForUpdateELNEBEX_Click);
            // 
            // cmbNewCarrier
            // 
            this.cmbNewCarrier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbNewCarrier.BackColor = System.Drawing.Color.LightSkyBlue;
            this.cmbNewCarrier.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F);
            this.cmbNewCarrier.ForeColor = System.Drawing.Color.Black;
            this.cmbNewCarrier.FormattingEnabled = true;
            // The combo spans x 1 to 588 of the 590 px panel. Its Top|Left|Right anchor keeps that
            // 2 px right margin as the panel widens, so the combo stretches rather than moves.
            this.cmbNewCarrier.Location = new System.Drawing.Point(1, 3);
            this.cmbNewCarrier.Name = "cmbNewCarrier";
            this.cmbNewCarrier.Size = new System.Drawing.Size(587, 29);
            this.cmbNewCarrier.TabIndex = 403;
            // The combo starts hidden. While hidden it takes no mouse input and Tab skips it, even
            // though it overlaps the top status label.
            this.cmbNewCarrier.Visible = false;
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = System.Drawing.Color.SteelBlue;
            // Popup draws the button flat until the pointer moves over it, then raises it to a 3D
            // look.
            this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnLogin.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLogin.ForeColor = System.Drawing.Color.Navy;
            this.btnLogin.Location = new System.Drawing.Point(210, 241);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(68, 43);
            // Tab order on panel2Login: txtLoginMCNumber (390), txtLoginUserName (392),
            // txtLoginPassword (394), btnLogin (396), btnLoginCancel (397), then cmbNewCarrier
            // (403), btnClickForUpdateELNEBEX (404) and the terms check box (405). Labels and
            // hidden controls are skipped. With btnLogin hidden, Tab goes straight from the
            // password box to Cancel.
            this.btnLogin.TabIndex = 396;
            this.btnLogin.Text = "Login";
            this.btnLogin.UseVisualStyleBackColor = false;
            // Starting hidden, the Login button cannot be clicked or tabbed to until code sets
            // Visible to true.
            this.btnLogin.Visible = false;
            // The handler wired here runs only for mouse clicks or keyboard presses on the button.
            // Pressing Enter in a text box does not reach it unless the form's AcceptButton points
            // at this button.
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // lblSettingUpPleaseWait
            // 
            this.lblSettingUpPleaseWait.AutoSize = true;
            this.lblSettingUpPleaseWait.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSettingUpPleaseWait.ForeColor = System.Drawing.Color.DarkRed;
            this.lblSettingUpPleaseWait.Location = new System.Drawing.Point(201, 112);
            this.lblSettingUpPleaseWait.Name = "lblSettingUpPleaseWait";
            this.lblSettingUpPleaseWait.Size = new System.Drawing.Size(227, 24);
            this.lblSettingUpPleaseWait.TabIndex = 399;
            // This status label overlaps the user-name box. It covers x 201 to 428 and y 112 to
            // 136, while the box covers x 212 to 406 and y 110 to 139. Because it was added
            // earlier, it is drawn in front wherever both are visible.
            this.lblSettingUpPleaseWait.Text = "Starting up, please wait....";
            // 
            // txtLoginMCNumber
            // 
            this.txtLoginMCNumber.BackColor = System.Drawing.Color.White;
            // CharacterCasing.Upper converts letters as they are typed or pasted, so "ab12c" is
            // stored and shown as "AB12C". Code that reads Text therefore sees upper-case letters
            // only.
            this.txtLoginMCNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLoginMCNumber.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtLoginMCNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The three input boxes stand at x 212 and y 80, 110 and 140. Each is 29 px tall, so
            // there is a 1 px gap between consecutive boxes.
            this.txtLoginMCNumber.Location = new System.Drawing.Point(212, 80);
            this.txtLoginMCNumber.Name = "txtLoginMCNumber";
            this.txtLoginMCNumber.Size = new System.Drawing.Size(194, 29);
            this.txtLoginMCNumber.TabIndex = 390;
            this.txtLoginMCNumber.Text = "010104";
            // Center alignment affects only how the text is drawn. The stored Text is unchanged.
            this.txtLoginMCNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblLoginFailed
            // 
            this.lblLoginFailed.AutoSize = true;
            this.lblLoginFailed.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoginFailed.ForeColor = System.Drawing.Color.DarkRed;
            this.lblLoginFailed.Location = new System.Drawing.Point(220, 40);
            this.lblLoginFailed.Name = "lblLoginFailed";
            this.lblLoginFailed.Size = new System.Drawing.Size(166, 21);
            this.lblLoginFailed.TabIndex = 398;
            // The failure message sits at y 40, between the top status label (y 6 to 30) and the
            // MC box (y 80), so it overlaps neither.
            this.lblLoginFailed.Text = "Login failed, try again!";
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The captions stand at x 104, left of the boxes at x 212. Each caption is 3 px lower
            // than its box (83 vs 80, 113 vs 110, 143 vs 140).
            this.label86.Location = new System.Drawing.Point(104, 83);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(98, 21);
            // A label's TabIndex matters only for a mnemonic, which passes focus to the next
            // control in tab order. None of these caption texts contains an &, so Tab simply skips
            // the labels.
            this.label86.TabIndex = 391;
            this.label86.Text = "MC Number:";
            // 
            // btnLoginCancel
            // 
            this.btnLoginCancel.BackColor = System.Drawing.Color.SteelBlue;
            // This Cancel dialog result ends a modal run of the form after btnLoginCancel_Click
            // returns, unless that handler resets DialogResult to None.
            this.btnLoginCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnLoginCancel.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLoginCancel.ForeColor = System.Drawing.Color.Navy;
            // Cancel sits at x 281, 3 px after the Login button's right edge at 210 + 68 = 278.
            // Both buttons share the y range 241 to 284.
            this.btnLoginCancel.Location = new System.Drawing.Point(281, 241);
            this.btnLoginCancel.Name = "btnLoginCancel";
            this.btnLoginCancel.Size = new System.Drawing.Size(125, 43);
            this.btnLoginCancel.TabIndex = 397;
            this.btnLoginCancel.Text = "Cancel/Close";
            this.btnLoginCancel.UseVisualStyleBackColor = false;
            this.btnLoginCancel.Click += new System.EventHandler(this.btnLoginCancel_Click);
            // 
            // txtLoginUserName
            // 
            this.txtLoginUserName.BackColor = System.Drawing.Color.White;
            this.txtLoginUserName.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtLoginUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoginUserName.Location = new System.Drawing.Point(212, 110);
            this.txtLoginUserName.Name = "txtLoginUserName";
            this.txtLoginUserName.Size = new System.Drawing.Size(194, 29);
            // Its TabIndex of 392 places this box between the MC box (390) and the password box
            // (394) in keyboard order.
            this.txtLoginUserName.TabIndex = 392;
            this.txtLoginUserName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label87.Location = new System.Drawing.Point(104, 113);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(92, 21);
            this.label87.TabIndex = 393;
            this.label87.Text = "User Name:";
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label88.Location = new System.Drawing.Point(104, 143);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(85, 21);
            this.label88.TabIndex = 395;
            this.label88.Text = "Password:";
            // 
            // txtLoginPassword
            // 
            this.txtLoginPassword.BackColor = System.Drawing.Color.White;
            this.txtLoginPassword.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtLoginPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoginPassword.Location = new System.Drawing.Point(212, 140);
            this.txtLoginPassword.Name = "txtLoginPassword";
            // Each typed character is shown as '$', so "abc" appears as "$$$". The Text property
            // still holds the real characters.
            this.txtLoginPassword.PasswordChar = '$';
            this.txtLoginPassword.Size = new System.Drawing.Size(194, 29);
            this.txtLoginPassword.TabIndex = 394;
            this.txtLoginPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // checkBoxTermsOfUsePolicies
            // 
            this.checkBoxTermsOfUsePolicies.AutoSize = true;
            this.checkBoxTermsOfUsePolicies.Font = new System.Drawing.Font("Calibri", 9F);
            this.checkBoxTermsOfUsePolicies.Location = new System.Drawing.Point(88, 173);
            this.checkBoxTermsOfUsePolicies.Name = "checkBoxTermsOfUsePolicies";
            this.checkBoxTermsOfUsePolicies.Size = new System.Drawing.Size(369, 60);
            this.checkBoxTermsOfUsePolicies.TabIndex = 405;
            // The check box text is read from Form1's resources by this key rather than written
            // inline.
            this.checkBoxTermsOfUsePolicies.Text = resources.GetString("checkBoxTermsOfUsePolicies.Text");
            // MiddleCenter centres the resource text inside the 369 x 60 box. The box is tall
            // enough for a few lines beside the check mark.
            this.checkBoxTermsOfUsePolicies.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTermsOfUsePolicies.UseVisualStyleBackColor = true;
            // CheckedChanged fires on every toggle in both directions, including changes made by
            // code that sets Checked.
            this.checkBoxTermsOfUsePolicies.CheckedChanged += new System.EventHandler(this.checkBoxTermsOfUsePolicies_CheckedChanged);
            // 
            // btnViewTrainingVideos
            // 
            this.btnViewTrainingVideos.BackColor = System.Drawing.Color.Orange;
            this.btnViewTrainingVideos.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // Location (1, 1) is relative to panelBottomCaption, to which this button is added
            // further down. It is not relative to the form.
            this.btnViewTrainingVideos.Location = new System.Drawing.Point(1, 1);
            this.btnViewTrainingVideos.Name = "btnViewTrainingVideos";
            this.btnViewTrainingVideos.Size = new System.Drawing.Size(167, 27);
            this.btnViewTrainingVideos.TabIndex = 410;
            this.btnViewTrainingVideos.Text = "View Training Videos";
            this.btnViewTrainingVideos.UseVisualStyleBackColor = false;
            this.btnViewTrainingVideos.Click += new System.EventHandler(this.btnViewTrainingVideos_Click);
            // 
            // panelBottomCaption
            // 
            this.panelBottomCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBottomCaption.BackColor = System.Drawing.Color.Red;
            // Add order sets z-order among the toolbar's children: earlier entries draw in front.
            // btnDirectory, added second, is therefore in front of carrierMC, added ninth, where
            // the two overlap.
            this.panelBottomCaption.Controls.Add(this.comboBoxCarrierData);
            this.panelBottomCaption.Controls.Add(this.btnDirectory);
            this.panelBottomCaption.Controls.Add(this.buttonOrderBy);
            this.panelBottomCaption.Controls.Add(this.checkBoxOrderBy);
            this.panelBottomCaption.Controls.Add(this.btnClockInAndOut);
            this.panelBottomCaption.Controls.Add(this.buttonUpdateDocumentsNow);
            this.panelBottomCaption.Controls.Add(this.buttonAddBOLSorPODS);
            this.panelBottomCaption.Controls.Add(this.lblCarrierName);
            this.panelBottomCaption.Controls.Add(this.carrierMC);
            this.panelBottomCaption.Controls.Add(this.btnAddExpenseNow);
            this.panelBottomCaption.Controls.Add(this.lblCurrentTime);
            this.panelBottomCaption.Controls.Add(this.btnViewTrainingVideos);
            // The negative y of −115 places the strip above its parent's top edge at the stored
            // size. Its Bottom|Left|Right anchor keeps the distance to the parent's bottom and
            // both side margins fixed when the parent is resized.
            this.panelBottomCaption.Location = new System.Drawing.Point(7, -115);
            this.panelBottomCaption.Name = "panelBottomCaption";
            // The strip is 30 px tall. The 29 px buttons start at y 1, so each touches the strip's
            // bottom edge.
            this.panelBottomCaption.Size = new System.Drawing.Size(1217, 30);
            this.panelBottomCaption.TabIndex = 1;
            // 
            // comboBoxCarrierData
            // 
            this.comboBoxCarrierData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCarrierData.BackColor = System.Drawing.Color.LightSkyBlue;
            this.comboBoxCarrierData.FormattingEnabled = true;
            // The combo is 447 px wide from x 284, ending at 731. Its Bottom|Right anchor keeps a
            // 1217 − 731 = 486 px right margin as the strip widens, so the combo shifts rather
            // than grows.
            this.comboBoxCarrierData.Location = new System.Drawing.Point(284, 5);
            this.comboBoxCarrierData.Name = "comboBoxCarrierData";
            this.comboBoxCarrierData.Size = new System.Drawing.Size(447, 21);
            this.comboBoxCarrierData.TabIndex = 419;
            this.comboBoxCarrierData.Visible = false;
            // This Leave event is wired to carrierMC_Leave, the handler carrierMC also uses. That
            // handler receives whichever combo lost focus as its sender.
            this.comboBoxCarrierData.Leave += new System.EventHandler(this.carrierMC_Leave);
            // 
            // btnDirectory
            // 
            this.btnDirectory.BackColor = System.Drawing.Color.Navy;
            this.btnDirectory.Font = new System.Drawing.Font("Franklin Gothic Demi", 11F);
            this.btnDirectory.ForeColor = System.Drawing.Color.White;
            // buttonOrderBy is also placed at (664, 1), so the two buttons overlap whenever both
            // are visible. btnDirectory was added to the strip before buttonOrderBy, so it is
            // drawn in front.
            this.btnDirectory.Location = new System.Drawing.Point(664, 1);
            this.btnDirectory.Name = "btnDirectory";
            this.btnDirectory.Size = new System.Drawing.Size(93, 29);
            this.btnDirectory.TabIndex = 418;
            this.btnDirectory.Text = "Directory";
            this.btnDirectory.UseVisualStyleBackColor = false;
            this.btnDirectory.Click += new System.EventHandler(this.btnDirectory_Click);
            // 
            // buttonOrderBy
            // 
            this.buttonOrderBy.BackColor = System.Drawing.Color.Navy;
            this.buttonOrderBy.Font = new System.Drawing.Font("Franklin Gothic Demi", 11F);
            this.buttonOrderBy.ForeColor = System.Drawing.Color.White;
            this.buttonOrderBy.Location = new System.Drawing.Point(664, 1);
            this.buttonOrderBy.Name = "buttonOrderBy";
            this.buttonOrderBy.Size = new System.Drawing.Size(115, 29);
            this.buttonOrderBy.TabIndex = 417;
            this.buttonOrderBy.Text = "Sort By Name";
            this.buttonOrderBy.UseVisualStyleBackColor = false;
            // The sort button and the "By Name" check box both start hidden, which leaves
            // btnDirectory as the visible control at x 664.
            this.buttonOrderBy.Visible = false;
            this.buttonOrderBy.Click += new System.EventHandler(this.buttonOrderBy_Click);
            // 
            // checkBoxOrderBy
            // 
            this.checkBoxOrderBy.AutoSize = true;
            this.checkBoxOrderBy.Location = new System.Drawing.Point(1187, 7);
            this.checkBoxOrderBy.Name = "checkBoxOrderBy";
            this.checkBoxOrderBy.Size = new System.Drawing.Size(69, 17);
            this.checkBoxOrderBy.TabIndex = 416;
            this.checkBoxOrderBy.Text = "By Name";
            this.checkBoxOrderBy.UseVisualStyleBackColor = true;
            this.checkBoxOrderBy.Visible = false;
            this.checkBoxOrderBy.CheckedChanged += new System.EventHandler(this.checkBoxOrderBy_CheckedChanged);
            // 
            // btnClockInAndOut
            // 
            this.btnClockInAndOut.BackColor = System.Drawing.Color.Navy;
            this.btnClockInAndOut.Font = new System.Drawing.Font("Franklin Gothic Demi", 11F);
            this.btnClockInAndOut.ForeColor = System.Drawing.Color.White;
            // The visible buttons run left to right with 5 px gaps: 1–168, 173–285, 290–423,
            // 428–521, 526–659 and 664–757. For example, Time Clock starts at 428, 5 px after Add
            // BOLs/PODs ends at 290 + 133 = 423.
            this.btnClockInAndOut.Location = new System.Drawing.Point(428, 1);
            this.btnClockInAndOut.Name = "btnClockInAndOut";
            this.btnClockInAndOut.Size = new System.Drawing.Size(93, 29);
            this.btnClockInAndOut.TabIndex = 415;
            this.btnClockInAndOut.Text = "Time Clock";
            this.btnClockInAndOut.UseVisualStyleBackColor = false;
            this.btnClockInAndOut.Click += new System.EventHandler(this.btnClockInAndOut_Click);
            // 
            // buttonUpdateDocumentsNow
            // 
            this.buttonUpdateDocumentsNow.BackColor = System.Drawing.Color.Navy;
            this.buttonUpdateDocumentsNow.Font = new System.Drawing.Font("Franklin Gothic Demi", 11F);
            this.buttonUpdateDocumentsNow.ForeColor = System.Drawing.Color.White;
            this.buttonUpdateDocumentsNow.Location = new System.Drawing.Point(526, 1);
            this.buttonUpdateDocumentsNow.Name = "buttonUpdateDocumentsNow";
            this.buttonUpdateDocumentsNow.Size = new System.Drawing.Size(133, 29);
            // Three buttons share TabIndex 415. Their tab order is settled by their position in
            // the strip's Controls collection: Time Clock, then Update Docs, then Add BOLs/PODs.
            this.buttonUpdateDocumentsNow.TabIndex = 415;
            this.buttonUpdateDocumentsNow.Text = "Update Docs";
            this.buttonUpdateDocumentsNow.UseVisualStyleBackColor = false;
            this.buttonUpdateDocumentsNow.Click += new System.EventHandler(this.buttonUpdateDocumentsNow_Click);
            // Both drag events use the same handlers as buttonAddBOLSorPODS, so dropping on either
            // button runs the same drop logic. WinForms raises DragOver and DragDrop only while
            // the button's AllowDrop is true.
            this.buttonUpdateDocumentsNow.DragDrop += new System.Windows.Forms.DragEventHandler(this.buttonAddBOLSorPODS_DragDrop);
            this.buttonUpdateDocumentsNow.DragOver += new System.Windows.Forms.DragEventHandler(this.buttonAddBOLSorPODS_DragOver);
            // 
            // buttonAddBOLSorPODS
            // 
            this.buttonAddBOLSorPODS.BackColor = System.Drawing.Color.Navy;
            this.buttonAddBOLSorPODS.Font = new System.Drawing.Font("Franklin Gothic Demi", 11F);
            this.buttonAddBOLSorPODS.ForeColor = System.Drawing.Color.White;
            this.buttonAddBOLSorPODS.Location = new System.Drawing.Point(290, 1);
            this.buttonAddBOLSorPODS.Name = "buttonAddBOLSorPODS";
            this.buttonAddBOLSorPODS.Size = new System.Drawing.Size(133, 29);
            this.buttonAddBOLSorPODS.TabIndex = 415;
            this.buttonAddBOLSorPODS.Text = "Add BOLs/PODs";
            this.buttonAddBOLSorPODS.UseVisualStyleBackColor = false;
            this.buttonAddBOLSorPODS.Click += new System.EventHandler(this.buttonAddBOLSorPODS_Click);
            // This button owns the drag handlers that buttonUpdateDocumentsNow also uses. Renaming
            // or changing them affects both buttons.
            this.buttonAddBOLSorPODS.DragDrop += new System.Windows.Forms.DragEventHandler(this.buttonAddBOLSorPODS_DragDrop);
            this.buttonAddBOLSorPODS.DragOver += new System.Windows.Forms.DragEventHandler(this.buttonAddBOLSorPODS_DragOver);
            // 
            // lblCarrierName
            // 
            this.lblCarrierName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCarrierName.AutoSize = true;
            this.lblCarrierName.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // The label starts hidden. Its Bottom|Right anchor keeps it 1217 − (494 + 113) = 610
            // px from the strip's right edge as the strip widens.
            this.lblCarrierName.Location = new System.Drawing.Point(494, 7);
            this.lblCarrierName.Name = "lblCarrierName";
            this.lblCarrierName.Size = new System.Drawing.Size(113, 18);
            this.lblCarrierName.TabIndex = 414;
            this.lblCarrierName.Text = "Ready To Invoice";
            this.lblCarrierName.Visible = false;
            // 
            // carrierMC
            // 
            this.carrierMC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.carrierMC.BackColor = System.Drawing.Color.LightSkyBlue;
            this.carrierMC.FormattingEnabled = true;
            // The combo spans x 533 to 980, crossing the Update Docs and Directory buttons.
            // Because it starts hidden, those buttons stay clickable until it is shown.
            this.carrierMC.Location = new System.Drawing.Point(533, 4);
            this.carrierMC.Name = "carrierMC";
            this.carrierMC.Size = new System.Drawing.Size(447, 21);
            this.carrierMC.TabIndex = 413;
            this.carrierMC.Visible = false;
            this.carrierMC.Leave += new System.EventHandler(this.carrierMC_Leave);
            // 
            // btnAddExpenseNow
            // 
            this.btnAddExpenseNow.BackColor = System.Drawing.Color.Navy;
            this.btnAddExpenseNow.Font = new System.Drawing.Font("Franklin Gothic Demi", 11F);
            this.btnAddExpenseNow.ForeColor = System.Drawing.Color.White;
            this.btnAddExpenseNow.Location = new System.Drawing.Point(173, 1);
            this.btnAddExpenseNow.Name = "btnAddExpenseNow";
            this.btnAddExpenseNow.Size = new System.Drawing.Size(112, 29);
            this.btnAddExpenseNow.TabIndex = 412;
            this.btnAddExpenseNow.Text = "Add Expense";
            this.btnAddExpenseNow.UseVisualStyleBackColor = false;
            this.btnAddExpenseNow.Click += new System.EventHandler(this.btnAddExpenseNow_Click);
            // 
            // lblCurrentTime
            // 
            this.lblCurrentTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrentTime.AutoSize = true;
            this.lblCurrentTime.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // The Top|Right anchor holds the clock label 1217 − (1042 + 89) = 86 px from the
            // strip's right edge. The label auto-sizes to its text, so a wider time string grows
            // it to the right.
            this.lblCurrentTime.Location = new System.Drawing.Point(1042, 4);
            this.lblCurrentTime.Name = "lblCurrentTime";
            this.lblCurrentTime.Size = new System.Drawing.Size(89, 18);
            this.lblCurrentTime.TabIndex = 411;
            this.lblCurrentTime.Text = "Current Time";
            // 
            // timerForClock
            // 
            this.timerForClock.Interval = 30000;
            this.timerForClock.Tick += new System.EventHandler(this.timerForClock_Tick);
            // 
            // panelMenuHolder
            // 
            this.panelMenuHolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // The three window buttons and the version label share this 29 px bar with
            // menuStripMain.
            this.panelMenuHolder.Controls.Add(this.buttonClose);
            this.panelMenuHolder.Controls.Add(this.buttonMaximize);
            this.panelMenuHolder.Controls.Add(this.buttonMinimize);
            this.panelMenuHolder.Controls.Add(this.labelELNEBEXVersion);
            this.panelMenuHolder.Controls.Add(this.menuStripMain);
            // The bar starts 15 px below the form's top and spans 1284 px. Its Top|Left|Right
            // anchor stretches it with the form's width.
            this.panelMenuHolder.Location = new System.Drawing.Point(1, 15);
            this.panelMenuHolder.Name = "panelMenuHolder";
            this.panelMenuHolder.Size = new System.Drawing.Size(1284, 29);
            this.panelMenuHolder.TabIndex = 469;
            // DoubleClick is raised only when the double-click lands on the bar's own surface.
            // Clicks on the buttons, the label or the menu strip go to those child controls
            // instead.
            this.panelMenuHolder.DoubleClick += new System.EventHandler(this.panelMenuHolder_DoubleClick);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackColor = System.Drawing.Color.Red;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            // The window buttons are 37 px wide and placed edge to edge: minimise at 1170–1207,
            // maximise at 1207–1244 and close at 1244–1281, leaving 3 px to the bar's 1284 px
            // edge. Their Top|Right anchors keep the group pinned to the right as the bar widens.
            this.buttonClose.Location = new System.Drawing.Point(1244, 1);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(37, 26);
            this.buttonClose.TabIndex = 410;
            this.buttonClose.Text = "X";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonMaximize
            // 
            this.buttonMaximize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMaximize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.buttonMaximize.Location = new System.Drawing.Point(1207, 1);
            this.buttonMaximize.Name = "buttonMaximize";
            this.buttonMaximize.Size = new System.Drawing.Size(37, 26);
            this.buttonMaximize.TabIndex = 409;
            // The caption texts "--", "[_]" and "X" are plain text on ordinary buttons. Each
            // window action comes only from its Click handler.
            this.buttonMaximize.Text = "[_]";
            this.buttonMaximize.UseVisualStyleBackColor = true;
            this.buttonMaximize.Click += new System.EventHandler(this.buttonMaximize_Click);
            // 
            // buttonMinimize
            // 
            this.buttonMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMinimize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.buttonMinimize.Location = new System.Drawing.Point(1170, 1);
            this.buttonMinimize.Name = "buttonMinimize";
            this.buttonMinimize.Size = new System.Drawing.Size(37, 26);
            this.buttonMinimize.TabIndex = 408;
            this.buttonMinimize.Text = "--";
            this.buttonMinimize.UseVisualStyleBackColor = true;
            this.buttonMinimize.Click += new System.EventHandler(this.buttonMinimize_Click);
            // 
            // labelELNEBEXVersion
            // 
            this.labelELNEBEXVersion.AutoSize = true;
            // This label has no anchor change, so it stays at the bar's left end while the window
            // buttons move right with the bar.
            this.labelELNEBEXVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.labelELNEBEXVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelELNEBEXVersion.Location = new System.Drawing.Point(3, 5);
            this.labelELNEBEXVersion.Name = "labelELNEBEXVersion";
            this.labelELNEBEXVersion.Size = new System.Drawing.Size(179, 17);
            this.labelELNEBEXVersion.TabIndex = 5;
            this.labelELNEBEXVersion.Text = "ManageTrucksRight (ELNEBEX)";
            // 
            // contextMenuStripMain
            // 
            this.contextMenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addViewLoadNotesToolStripMenuItem,
            this.enterLoadsToolStripMenuItem,
            this.editLoadsToolStripMenuItem,
            this.enterNewBOLToolStripMenuItem,
            this.missingBOLsToolStripMenuItem,
            this.toolStripMenuItem1,
            this.settlementsToolStripMenuItem1,
            this.enterExpensesToolStripMenuItem,
            this.calculatorToolStripMenuItem,
            this.payELNEBEXToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.pickDeliveryDaysApartToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem,
            this.fuelPricesToolStripMenuItem,
            this.quickEditsToolStripMenuItem,
            this.sendEmailToolStripMenuItem,
            this.dashboardToolStripMenuItem,
            this.splitOrCombineDocumentsToolStripMenuItem,
            this.addToolStripMenuItem,
            this.displayMoreOptionsToolStripMenuItem,
            this.viewLoadOnDriverAppToolStripMenuItem,
            this.updateAmazonLoadStopCodesToolStripMenuItem,
            this.elneBexMiniToolStripMenuItem,
            this.safetyToolStripMenuItem,
            this.requestBOLFromDriverToolStripMenuItem});
            // The AddRange order above is the top-to-bottom order of the right-click menu. Items
            // that have DropDownItems open a submenu instead of running a handler of their own.
            this.contextMenuStripMain.Name = "contextMenuStripMain";
            // Each top-level item is 22 px tall. The 25 items make 25 × 22 = 550 px, four less
            // than the stored height of 554.
            this.contextMenuStripMain.Size = new System.Drawing.Size(252, 554);
            // 
            // addViewLoadNotesToolStripMenuItem
            // 
            this.addViewLoadNotesToolStripMenuItem.Name = "addViewLoadNotesToolStripMenuItem";
            // Top-level items share a 251 px width, one less than the 252 px strip.
            this.addViewLoadNotesToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.addViewLoadNotesToolStripMenuItem.Text = "Add/View Load Notes";
            this.addViewLoadNotesToolStripMenuItem.Click += new System.EventHandler(this.addViewLoadNotesToolStripMenuItem_Click);
            // 
            // enterLoadsToolStripMenuItem
            // 
            this.enterLoadsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oneNewLoadToolStripMenuItem,
            this.multipleNewLoadsToolStripMenuItem,
            this.amazonLoadsToolStripMenuItem,
            this.sendBrokerPacketDocumentsToolStripMenuItem,
            this.getSampleRateConsToolStripMenuItem});
            // Enter Loads has no Click handler. It only opens its five-item submenu, whose items
            // share a 239 px width.
            this.enterLoadsToolStripMenuItem.Name = "enterLoadsToolStripMenuItem";
            this.enterLoadsToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.enterLoadsToolStripMenuItem.Text = "Enter Loads";
            // 
            // oneNewLoadToolStripMenuItem
            // 
            this.oneNewLoadToolStripMenuItem.Name = "oneNewLoadToolStripMenuItem";
            this.oneNewLoadToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.oneNewLoadToolStripMenuItem.Text = "One New Load";
            this.oneNewLoadToolStripMenuItem.Click += new System.EventHandler(this.oneNewLoadToolStripMenuItem_Click);
            // 
            // multipleNewLoadsToolStripMenuItem
            // 
            this.multipleNewLoadsToolStripMenuItem.Name = "multipleNewLoadsToolStripMenuItem";
            this.multipleNewLoadsToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.multipleNewLoadsToolStripMenuItem.Text = "Multiple New Loads";
            this.multipleNewLoadsToolStripMenuItem.Click += new System.EventHandler(this.multipleNewLoadsToolStripMenuItem_Click);
            // 
            // amazonLoadsToolStripMenuItem
            // 
            this.amazonLoadsToolStripMenuItem.Name = "amazonLoadsToolStripMenuItem";
            this.amazonLoadsToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.amazonLoadsToolStripMenuItem.Text = "Amazon Loads";
            this.amazonLoadsToolStripMenuItem.Click += new System.EventHandler(this.amazonLoadsToolStripMenuItem_Click);
            // 
            // sendBrokerPacketDocumentsToolStripMenuItem
            // 
            this.sendBrokerPacketDocumentsToolStripMenuItem.Name = "sendBrokerPacketDocumentsToolStripMenuItem";
            this.sendBrokerPacketDocumentsToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.sendBrokerPacketDocumentsToolStripMenuItem.Text = "Send Broker Packet Documents";
            this.sendBrokerPacketDocumentsToolStripMenuItem.Click += new System.EventHandler(this.sendBrokerPacketDocumentsToolStripMenuItem_Click);
            // 
            // getSampleRateConsToolStripMenuItem
            // 
            this.getSampleRateConsToolStripMenuItem.Name = "getSampleRateConsToolStripMenuItem";
            this.getSampleRateConsToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.getSampleRateConsToolStripMenuItem.Text = "Get Sample Rate Cons";
            // This submenu item starts hidden, so Enter Loads shows four entries until code makes
            // it visible.
            this.getSampleRateConsToolStripMenuItem.Visible = false;
            this.getSampleRateConsToolStripMenuItem.Click += new System.EventHandler(this.getSampleRateConsToolStripMenuItem_Click);
            // 
            // editLoadsToolStripMenuItem
            // 
            this.editLoadsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeLoadNumberToolStripMenuItem,
            this.cancelLoadToolStripMenuItem,
            this.restoreLoadToolStripMenuItem,
            this.deleteLoadToolStripMenuItem,
            this.invoiceLoadToolStripMenuItem,
            this.editLoadToolStripMenuItem,
            this.adjustLoadToolStripMenuItem,
            this.addReadLoadNotesToolStripMenuItem,
            this.doNotFactorLoadToolStripMenuItem,
            this.doNotFactorLoadReverseToolStripMenuItem});
            // Edit Loads opens a ten-item submenu of 222 px items. Six of them share
            // ACT_ON_LOAD_Click.
            this.editLoadsToolStripMenuItem.Name = "editLoadsToolStripMenuItem";
            this.editLoadsToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.editLoadsToolStripMenuItem.Text = "Edit Loads";
            // 
            // changeLoadNumberToolStripMenuItem
            // 
            this.changeLoadNumberToolStripMenuItem.Name = "changeLoadNumberToolStripMenuItem";
            this.changeLoadNumberToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.changeLoadNumberToolStripMenuItem.Text = "Change Load Number";
            this.changeLoadNumberToolStripMenuItem.Click += new System.EventHandler(this.changeLoadNumberToolStripMenuItem_Click);
            // 
            // cancelLoadToolStripMenuItem
            // 
            this.cancelLoadToolStripMenuItem.Name = "cancelLoadToolStripMenuItem";
            this.cancelLoadToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            // The & makes C the item's access key, so pressing C while the submenu is open picks
            // Cancel Load. The & itself is not displayed.
            this.cancelLoadToolStripMenuItem.Text = "&Cancel Load";
            // Cancel, Restore, Delete, Adjust, Do Not Factor and Do Not Factor-Reverse all raise
            // ACT_ON_LOAD_Click. The clicked menu item arrives as sender, and it is the only thing
            // that differs between these six wirings.
            this.cancelLoadToolStripMenuItem.Click += new System.EventHandler(this.ACT_ON_LOAD_Click);
            // 
            // restoreLoadToolStripMenuItem
            // 
            this.restoreLoadToolStripMenuItem.Name = "restoreLoadToolStripMenuItem";
            this.restoreLoadToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.restoreLoadToolStripMenuItem.Text = "Restore Load";
            this.restoreLoadToolStripMenuItem.Click += new System.EventHandler(this.ACT_ON_LOAD_Click);
            // 
            // deleteLoadToolStripMenuItem
            // 
            this.deleteLoadToolStripMenuItem.Name = "deleteLoadToolStripMenuItem";
            this.deleteLoadToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.deleteLoadToolStripMenuItem.Text = "Delete Load";
            this.deleteLoadToolStripMenuItem.Click += new System.EventHandler(this.ACT_ON_LOAD_Click);
            // 
            // invoiceLoadToolStripMenuItem
            // 
            this.invoiceLoadToolStripMenuItem.Name = "invoiceLoadToolStripMenuItem";
            this.invoiceLoadToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.invoiceLoadToolStripMenuItem.Text = "Invoice Load";
            // 
            // editLoadToolStripMenuItem
            // 
            this.editLoadToolStripMenuItem.Name = "editLoadToolStripMenuItem";
            this.editLoadToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.editLoadToolStripMenuItem.Text = "Edit Load";
            this.editLoadToolStripMenuItem.Click += new System.EventHandler(this.editLoadToolStripMenuItem_Click);
            // 
            // adjustLoadToolStripMenuItem
            // 
            this.adjustLoadToolStripMenuItem.Name = "adjustLoadToolStripMenuItem";
            this.adjustLoadToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            // Here & makes A the access key for Adjust Load within the Edit Loads submenu.
            this.adjustLoadToolStripMenuItem.Text = "&Adjust Load";
            this.adjustLoadToolStripMenuItem.Click += new System.EventHandler(this.ACT_ON_LOAD_Click);
            // 
            // addReadLoadNotesToolStripMenuItem
            // 
            this.addReadLoadNotesToolStripMenuItem.Name = "addReadLoadNotesToolStripMenuItem";
            this.addReadLoadNotesToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.addReadLoadNotesToolStripMenuItem.Text = "Add/Read Load Notes";
            // This submenu entry uses its own handler, separate from the top-level "Add/View Load
            // Notes" item's handler, even though the two texts are alike.
            this.addReadLoadNotesToolStripMenuItem.Click += new System.EventHandler(this.addReadLoadNotesToolStripMenuItem_Click);
            // 
            // doNotFactorLoadToolStripMenuItem
            // 
            this.doNotFactorLoadToolStripMenuItem.Name = "doNotFactorLoadToolStripMenuItem";
            this.doNotFactorLoadToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.doNotFactorLoadToolStripMenuItem.Text = "Do Not Factor Load";
            this.doNotFactorLoadToolStripMenuItem.Click += new System.EventHandler(this.ACT_ON_LOAD_Click);
            // 
            // doNotFactorLoadReverseToolStripMenuItem
            // 
            this.doNotFactorLoadReverseToolStripMenuItem.Name = "doNotFactorLoadReverseToolStripMenuItem";
            this.doNotFactorLoadReverseToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.doNotFactorLoadReverseToolStripMenuItem.Text = "Do Not Factor Load-Reverse";
            // This item raises the same ACT_ON_LOAD_Click as "Do Not Factor Load" above. Only the
            // sender tells the two apart.
            this.doNotFactorLoadReverseToolStripMenuItem.Click += new System.EventHandler(this.ACT_ON_LOAD_Click);
            // 
            // enterNewBOLToolStripMenuItem
            // 
            this.enterNewBOLToolStripMenuItem.Name = "enterNewBOLToolStripMenuItem";
            this.enterNewBOLToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.enterNewBOLToolStripMenuItem.Text = "Enter New BOL";
            this.enterNewBOLToolStripMenuItem.Click += new System.EventHandler(this.enterNewBOLToolStripMenuItem_Click);
            // 
            // missingBOLsToolStripMenuItem
            // 
            this.missingBOLsToolStripMenuItem.Name = "missingBOLsToolStripMenuItem";
            this.missingBOLsToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.missingBOLsToolStripMenuItem.Text = "Missing BOLs";
            this.missingBOLsToolStripMenuItem.Click += new System.EventHandler(this.missingBOLsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createInvoicesToolStripMenuItem,
            this.reInvoiceToolStripMenuItem,
            this.factorInvoicesToolStripMenuItem,
            this.reSendFactoredInvoicesToolStripMenuItem,
            this.directBillInvoicesToolStripMenuItem});
            // The generic field name toolStripMenuItem1 is what code must use. The menu shows only
            // its Text, "Invoices".
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(251, 22);
            this.toolStripMenuItem1.Text = "Invoices";
            // 
            // createInvoicesToolStripMenuItem
            // 
            this.createInvoicesToolStripMenuItem.Name = "createInvoicesToolStripMenuItem";
            this.createInvoicesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Alt)));
            this.createInvoicesToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.createInvoicesToolStripMenuItem.Text = "Create Invoice(s)";
            this.createInvoicesToolStripMenuItem.Click += new System.EventHandler(this.createInvoicesToolStripMenuItem_Click);
            // 
            // reInvoiceToolStripMenuItem
            // 
            this.reInvoiceToolStripMenuItem.Name = "reInvoiceToolStripMenuItem";
            this.reInvoiceToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.reInvoiceToolStripMenuItem.Text = "Re-Invoice";
            this.reInvoiceToolStripMenuItem.Click += new System.EventHandler(this.reInvoiceToolStripMenuItem_Click);
            // 
            // factorInvoicesToolStripMenuItem
            // 
            this.factorInvoicesToolStripMenuItem.Name = "factorInvoicesToolStripMenuItem";
            this.factorInvoicesToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.factorInvoicesToolStripMenuItem.Text = "Factor Invoice(s)";
            this.factorInvoicesToolStripMenuItem.Click += new System.EventHandler(this.factorInvoicesToolStripMenuItem_Click);
            // 
            // reSendFactoredInvoicesToolStripMenuItem
            // 
            this.reSendFactoredInvoicesToolStripMenuItem.Name = "reSendFactoredInvoicesToolStripMenuItem";
            this.reSendFactoredInvoicesToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.reSendFactoredInvoicesToolStripMenuItem.Text = "Re-Send Factored Invoice(s)";
            this.reSendFactoredInvoicesToolStripMenuItem.Click += new System.EventHandler(this.reSendFactoredInvoicesToolStripMenuItem_Click);
            // 
            // directBillInvoicesToolStripMenuItem
            // 
            this.directBillInvoicesToolStripMenuItem.Name = "directBillInvoicesToolStripMenuItem";
            this.directBillInvoicesToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.directBillInvoicesToolStripMenuItem.Text = "Direct Bill Invoice(s)";
            this.directBillInvoicesToolStripMenuItem.Click += new System.EventHandler(this.directBillInvoicesToolStripMenuItem_Click);
            // 
            // settlementsToolStripMenuItem1
            // 
            this.settlementsToolStripMenuItem1.Name = "settlementsToolStripMenuItem1";
            // Alt+S is assigned as the shortcut for Settlements.
            this.settlementsToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt)));
            this.settlementsToolStripMenuItem1.Size = new System.Drawing.Size(251, 22);
            this.settlementsToolStripMenuItem1.Text = "Settlements";
            this.settlementsToolStripMenuItem1.Click += new System.EventHandler(this.settlementsToolStripMenuItem1_Click);
            // 
            // enterExpensesToolStripMenuItem
            // 
            this.enterExpensesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.driverExpenseToolStripMenuItem,
            this.dispatcherExpenseToolStripMenuItem,
            this.ownerExpenseToolStripMenuItem,
            this.truckExpenseToolStripMenuItem,
            this.trailerExpenseToolStripMenuItem,
            this.officeExpenseToolStripMenuItem});
            this.enterExpensesToolStripMenuItem.Name = "enterExpensesToolStripMenuItem";
            this.enterExpensesToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.enterExpensesToolStripMenuItem.Text = "Enter Expense(s)";
            // 
            // driverExpenseToolStripMenuItem
            // 
            this.driverExpenseToolStripMenuItem.Name = "driverExpenseToolStripMenuItem";
            // Alt+D is assigned as the shortcut for Driver Expense, inside the six-item Enter
            // Expense(s) submenu.
            this.driverExpenseToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Alt)));
            this.driverExpenseToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.driverExpenseToolStripMenuItem.Text = "Driver Expense";
            this.driverExpenseToolStripMenuItem.Click += new System.EventHandler(this.driverExpenseToolStripMenuItem_Click);
            // 
            // dispatcherExpenseToolStripMenuItem
            // 
            this.dispatcherExpenseToolStripMenuItem.Name = "dispatcherExpenseToolStripMenuItem";
            this.dispatcherExpenseToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.dispatcherExpenseToolStripMenuItem.Text = "Dispatcher Expense";
            this.dispatcherExpenseToolStripMenuItem.Click += new System.EventHandler(this.dispatcherExpenseToolStripMenuItem_Click);
            // 
            // ownerExpenseToolStripMenuItem
            // 
            this.ownerExpenseToolStripMenuItem.Name = "ownerExpenseToolStripMenuItem";
            this.ownerExpenseToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.ownerExpenseToolStripMenuItem.Text = "Owner Expense";
            this.ownerExpenseToolStripMenuItem.Click += new System.EventHandler(this.ownerExpenseToolStripMenuItem_Click);
            // 
            // truckExpenseToolStripMenuItem
            // 
            this.truckExpenseToolStripMenuItem.Name = "truckExpenseToolStripMenuItem";
            this.truckExpenseToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.truckExpenseToolStripMenuItem.Text = "Truck Expense";
            // 
            // trailerExpenseToolStripMenuItem
            // 
            this.trailerExpenseToolStripMenuItem.Name = "trailerExpenseToolStripMenuItem";
            this.trailerExpenseToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.trailerExpenseToolStripMenuItem.Text = "Trailer Expense";
            // 
            // officeExpenseToolStripMenuItem
            // 
            this.officeExpenseToolStripMenuItem.Name = "officeExpenseToolStripMenuItem";
            this.officeExpenseToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.officeExpenseToolStripMenuItem.Text = "Office Expense";
            // 
            // calculatorToolStripMenuItem
            // 
            this.calculatorToolStripMenuItem.Name = "calculatorToolStripMenuItem";
            this.calculatorToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.calculatorToolStripMenuItem.Text = "Calculator";
            // Calculator starts hidden. It keeps its handler, but it cannot be chosen until code
            // shows it.
            this.calculatorToolStripMenuItem.Visible = false;
            this.calculatorToolStripMenuItem.Click += new System.EventHandler(this.calculatorToolStripMenuItem_Click);
            // 
            // payELNEBEXToolStripMenuItem
            // 
            this.payELNEBEXToolStripMenuItem.Name = "payELNEBEXToolStripMenuItem";
            // The three Keys flags are OR-ed into one value, giving the combination Ctrl+Shift+P.
            this.payELNEBEXToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.P) 
            | System.Windows.Forms.Keys.Control)));
            this.payELNEBEXToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.payELNEBEXToolStripMenuItem.Text = "Pay ELNEBEX";
            this.payELNEBEXToolStripMenuItem.Click += new System.EventHandler(this.payELNEBEXToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // pickDeliveryDaysApartToolStripMenuItem
            // 
            this.pickDeliveryDaysApartToolStripMenuItem.Name = "pickDeliveryDaysApartToolStripMenuItem";
            this.pickDeliveryDaysApartToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            // A doubled && shows one literal ampersand, so the menu reads "Pick & Delivery Days
            // Apart" with no access key.
            this.pickDeliveryDaysApartToolStripMenuItem.Text = "Pick && Delivery Days Apart";
            this.pickDeliveryDaysApartToolStripMenuItem.Click += new System.EventHandler(this.pickDeliveryDaysApartToolStripMenuItem_Click);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.checkForUpdatesToolStripMenuItem.Text = "Check For Updates";
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // fuelPricesToolStripMenuItem
            // 
            this.fuelPricesToolStripMenuItem.Name = "fuelPricesToolStripMenuItem";
            this.fuelPricesToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.fuelPricesToolStripMenuItem.Text = "Fuel Prices";
            this.fuelPricesToolStripMenuItem.Click += new System.EventHandler(this.fuelPricesToolStripMenuItem_Click);
            // 
            // quickEditsToolStripMenuItem
            // 
            this.quickEditsToolStripMenuItem.Name = "quickEditsToolStripMenuItem";
            this.quickEditsToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.quickEditsToolStripMenuItem.Text = "Quick Edits";
            this.quickEditsToolStripMenuItem.Click += new System.EventHandler(this.quickEditsToolStripMenuItem_Click);
            // 
            // sendEmailToolStripMenuItem
            // 
            this.sendEmailToolStripMenuItem.Name = "sendEmailToolStripMenuItem";
            this.sendEmailToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.sendEmailToolStripMenuItem.Text = "Send Email";
            this.sendEmailToolStripMenuItem.Click += new System.EventHandler(this.sendEmailToolStripMenuItem_Click);
            // 
            // dashboardToolStripMenuItem
            // 
            this.dashboardToolStripMenuItem.Name = "dashboardToolStripMenuItem";
            this.dashboardToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.dashboardToolStripMenuItem.Text = "Dashboard";
            this.dashboardToolStripMenuItem.Click += new System.EventHandler(this.dashboardToolStripMenuItem_Click);
            // 
            // splitOrCombineDocumentsToolStripMenuItem
            // 
            this.splitOrCombineDocumentsToolStripMenuItem.Name = "splitOrCombineDocumentsToolStripMenuItem";
            this.splitOrCombineDocumentsToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.splitOrCombineDocumentsToolStripMenuItem.Text = "Split Or Combine Documents";
            this.splitOrCombineDocumentsToolStripMenuItem.Click += new System.EventHandler(this.splitOrCombineDocumentsToolStripMenuItem_Click);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.brokerToolStripMenuItem,
            this.dispatcherToolStripMenuItem,
            this.driverToolStripMenuItem,
            this.truckToolStripMenuItem,
            this.trailerToolStripMenuItem,
            this.ownerToolStripMenuItem,
            this.staffToolStripMenuItem});
            // The Add submenu lists seven kinds of record. Each kind has its own Click handler,
            // and all seven items share a 130 px width.
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.addToolStripMenuItem.Text = "Add";
            // 
            // brokerToolStripMenuItem
            // 
            this.brokerToolStripMenuItem.Name = "brokerToolStripMenuItem";
            this.brokerToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.brokerToolStripMenuItem.Text = "Broker";
            this.brokerToolStripMenuItem.Click += new System.EventHandler(this.brokerToolStripMenuItem_Click);
            // 
            // dispatcherToolStripMenuItem
            // 
            this.dispatcherToolStripMenuItem.Name = "dispatcherToolStripMenuItem";
            this.dispatcherToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.dispatcherToolStripMenuItem.Text = "Dispatcher";
            this.dispatcherToolStripMenuItem.Click += new System.EventHandler(this.dispatcherToolStripMenuItem_Click);
            // 
            // driverToolStripMenuItem
            // 
            this.driverToolStripMenuItem.Name = "driverToolStripMenuItem";
            this.driverToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.driverToolStripMenuItem.Text = "Driver";
            this.driverToolStripMenuItem.Click += new System.EventHandler(this.driverToolStripMenuItem_Click);
            // 
            // truckToolStripMenuItem
            // 
            this.truckToolStripMenuItem.Name = "truckToolStripMenuItem";
            this.truckToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.truckToolStripMenuItem.Text = "Truck";
            this.truckToolStripMenuItem.Click += new System.EventHandler(this.truckToolStripMenuItem_Click);
            // 
            // trailerToolStripMenuItem
            // 
            this.trailerToolStripMenuItem.Name = "trailerToolStripMenuItem";
            this.trailerToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.trailerToolStripMenuItem.Text = "Trailer";
            this.trailerToolStripMenuItem.Click += new System.EventHandler(this.trailerToolStripMenuItem_Click);
            // 
            // ownerToolStripMenuItem
            // 
            this.ownerToolStripMenuItem.Name = "ownerToolStripMenuItem";
            this.ownerToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.ownerToolStripMenuItem.Text = "Owner";
            this.ownerToolStripMenuItem.Click += new System.EventHandler(this.ownerToolStripMenuItem_Click);
            // 
            // staffToolStripMenuItem
            // 
            this.staffToolStripMenuItem.Name = "staffToolStripMenuItem";
            this.staffToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.staffToolStripMenuItem.Text = "Staff";
            this.staffToolStripMenuItem.Click += new System.EventHandler(this.staffToolStripMenuItem_Click);
            // 
            // displayMoreOptionsToolStripMenuItem
            // 
            this.displayMoreOptionsToolStripMenuItem.Name = "displayMoreOptionsToolStripMenuItem";
            this.displayMoreOptionsToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.displayMoreOptionsToolStripMenuItem.Text = "Display More Options";
            this.displayMoreOptionsToolStripMenuItem.Click += new System.EventHandler(this.displayMoreOptionsToolStripMenuItem_Click);
            // 
            // viewLoadOnDriverAppToolStripMenuItem
            // 
            this.viewLoadOnDriverAppToolStripMenuItem.Name = "viewLoadOnDriverAppToolStripMenuItem";
            this.viewLoadOnDriverAppToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.viewLoadOnDriverAppToolStripMenuItem.Text = "View Load On Driver App";
            this.viewLoadOnDriverAppToolStripMenuItem.Click += new System.EventHandler(this.viewLoadOnDriverAppToolStripMenuItem_Click);
            // 
            // updateAmazonLoadStopCodesToolStripMenuItem
            // 
            this.updateAmazonLoadStopCodesToolStripMenuItem.Name = "updateAmazonLoadStopCodesToolStripMenuItem";
            this.updateAmazonLoadStopCodesToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.updateAmazonLoadStopCodesToolStripMenuItem.Text = "Update Amazon Load Stop Codes";
            this.updateAmazonLoadStopCodesToolStripMenuItem.Click += new System.EventHandler(this.updateAmazonLoadStopCodesToolStripMenuItem_Click);
            // 
            // elneBexMiniToolStripMenuItem
            // 
            this.elneBexMiniToolStripMenuItem.Name = "elneBexMiniToolStripMenuItem";
            this.elneBexMiniToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.elneBexMiniToolStripMenuItem.Text = "ELNEBEX Light";
            this.elneBexMiniToolStripMenuItem.Click += new System.EventHandler(this.elneBexMiniToolStripMenuItem_Click);
            // 
            // safetyToolStripMenuItem
            // 
            this.safetyToolStripMenuItem.Name = "safetyToolStripMenuItem";
            this.safetyToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.safetyToolStripMenuItem.Text = "Safety";
            this.safetyToolStripMenuItem.Click += new System.EventHandler(this.safetyToolStripMenuItem_Click);
            // 
            // requestBOLFromDriverToolStripMenuItem
            // 
            this.requestBOLFromDriverToolStripMenuItem.Name = "requestBOLFromDriverToolStripMenuItem";
            this.requestBOLFromDriverToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.requestBOLFromDriverToolStripMenuItem.Text = "Request BOL From Driver";
            this.requestBOLFromDriverToolStripMenuItem.Click += new System.EventHandler(this.requestBOLFromDriverToolStripMenuItem_Click);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(1225, 92);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            // With ScriptErrorsSuppressed true, script errors in loaded pages do not pop up error
            // dialogs.
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Size = new System.Drawing.Size(250, 250);
            this.webBrowser1.TabIndex = 470;
            this.webBrowser1.Visible = false;
            // 
            // panelDirectory
            // 
            this.panelDirectory.Controls.Add(this.buttonAddMember);
            this.panelDirectory.Controls.Add(this.labelSearchSelectionStats2);
            this.panelDirectory.Controls.Add(this.labelSearchMCS150Count);
            this.panelDirectory.Controls.Add(this.dgvDirectoryClickedResults);
            this.panelDirectory.Controls.Add(this.richTextBox1);
            this.panelDirectory.Controls.Add(this.richTextBoxDisplaySelected);
            this.panelDirectory.Controls.Add(this.btnSaveUpdatesFromDirectory);
            this.panelDirectory.Controls.Add(this.richTextBoxDirectoryUpdateQRY);
            this.panelDirectory.Controls.Add(this.labelSearchGroupHeader);
            this.panelDirectory.Controls.Add(this.comboBoxDirectorySearch);
            this.panelDirectory.Controls.Add(this.labelSearchSelectionStats);
            this.panelDirectory.Controls.Add(this.label454);
            this.panelDirectory.Controls.Add(this.txtDirectorySearch);
            this.panelDirectory.Controls.Add(this.labelSearchInputHeader);
            this.panelDirectory.Controls.Add(this.btnDirectoryExit);
            this.panelDirectory.Controls.Add(this.dgvDirectory);
            // The directory panel is 700 x 300 px at (316, 267). Its children's anchors are
            // measured against this size.
            this.panelDirectory.Location = new System.Drawing.Point(316, 267);
            this.panelDirectory.Name = "panelDirectory";
            this.panelDirectory.Size = new System.Drawing.Size(700, 300);
            this.panelDirectory.TabIndex = 471;
            // 
            // buttonAddMember
            // 
            this.buttonAddMember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddMember.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            // The Bottom|Right anchor holds the Add button 700 − (431 + 67) = 202 px from the
            // panel's right edge and 300 − (270 + 27) = 3 px from its bottom.
            this.buttonAddMember.Location = new System.Drawing.Point(431, 270);
            this.buttonAddMember.Name = "buttonAddMember";
            this.buttonAddMember.Size = new System.Drawing.Size(67, 27);
            this.buttonAddMember.TabIndex = 406;
            this.buttonAddMember.Text = "Add";
            // toolTip1 attaches the hover text to the button, so the text lives in the tooltip
            // component, not on the button.
            this.toolTip1.SetToolTip(this.buttonAddMember, "Click to Add Driver");
            this.buttonAddMember.UseVisualStyleBackColor = true;
            this.buttonAddMember.Click += new System.EventHandler(this.buttonAddMember_Click);
            // 
            // labelSearchSelectionStats2
            // 
            this.labelSearchSelectionStats2.AutoSize = true;
            // The two heading labels use an explicit white background, so they stay white whatever
            // colour the panel behind them has.
            this.labelSearchSelectionStats2.BackColor = System.Drawing.Color.White;
            this.labelSearchSelectionStats2.Font = new System.Drawing.Font("Cooper Black", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSearchSelectionStats2.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelSearchSelectionStats2.Location = new System.Drawing.Point(258, 6);
            this.labelSearchSelectionStats2.Name = "labelSearchSelectionStats2";
            this.labelSearchSelectionStats2.Size = new System.Drawing.Size(89, 19);
            this.labelSearchSelectionStats2.TabIndex = 405;
            this.labelSearchSelectionStats2.Text = "Directory";
            // 
            // labelSearchMCS150Count
            // 
            this.labelSearchMCS150Count.AutoSize = true;
            this.labelSearchMCS150Count.BackColor = System.Drawing.Color.White;
            this.labelSearchMCS150Count.Font = new System.Drawing.Font("Cooper Black", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSearchMCS150Count.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelSearchMCS150Count.Location = new System.Drawing.Point(485, 6);
            this.labelSearchMCS150Count.Name = "labelSearchMCS150Count";
            this.labelSearchMCS150Count.Size = new System.Drawing.Size(186, 19);
            this.labelSearchMCS150Count.TabIndex = 404;
            this.labelSearchMCS150Count.Text = "MCS-150 Drivers: 225";
            // 
            // dgvDirectoryClickedResults
            // 
            this.dgvDirectoryClickedResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            // WrapMode True on the column header style lets long header texts wrap onto several
            // lines.
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDirectoryClickedResults.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            // AutoSize header height grows the header row to fit the tallest wrapped header text.
            this.dgvDirectoryClickedResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            // Body cells do not wrap. Text wider than its column is cut off on a single line
            // instead of raising the row height.
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDirectoryClickedResults.DefaultCellStyle = dataGridViewCellStyle2;
            // The grid covers x 18 to 429 and y 137 to 266. Its Bottom|Left anchor keeps it 300 −
            // 266 = 34 px above the panel's bottom as the panel grows.
            this.dgvDirectoryClickedResults.Location = new System.Drawing.Point(18, 137);
            this.dgvDirectoryClickedResults.Name = "dgvDirectoryClickedResults";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // Row headers use the same wrapping, control-coloured style as the column headers.
            this.dgvDirectoryClickedResults.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDirectoryClickedResults.Size = new System.Drawing.Size(411, 129);
            this.dgvDirectoryClickedResults.TabIndex = 403;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // At (18, 207) with size 231 x 58, this box lies entirely within the grid's area of x
            // 18 to 429 and y 137 to 266. Because the grid was added to the panel earlier, the
            // grid is drawn over it while both are visible.
            this.richTextBox1.Location = new System.Drawing.Point(18, 207);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(231, 58);
            this.richTextBox1.TabIndex = 402;
            // The rich text box starts with empty Text.
            this.richTextBox1.Text = "";
            // 
            // richTextBoxDisplaySelected
            // 
            this.richTextBoxDisplaySelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        }
    }
}
