/*
 * Builds the driver-setup part of the quick setup form's layout. Each driver control gets its
 * font, colors, pixel position, size, text, tab order and starting visibility, and controls are
 * placed into group boxes for the deposit account, required license and compliance dates,
 * settlement bank details, driver app setup, contract/lease, pay plan and employment start/last
 * dates. Every statement dereferences a control field of frmQuickSetup, so all of those fields
 * must already hold instances when this method runs. The only behavior attached here is two Enter
 * handlers, btnDriverSaveData_Enter and EnterLastDateControl_Enter. Child Location values are
 * measured from their group box, so moving or hiding a group moves or hides its children with it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Mail;
using System.Windows.Forms;
using Syncfusion.XlsIO;
using Microsoft.Web.WebView2.Core;
using MimeKit.Encodings;
using Syncfusion.Windows.Forms.Tools;
using Org.BouncyCastle.Utilities;
using System.Security.Cryptography;
using System.Diagnostics.Eventing.Reader;

namespace ELNEBEX.UI
{
	partial class frmQuickSetup
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeDriversTab()
		{
            this.cbxDriverCompanyDriver.Name = "cbxDriverCompanyDriver";
            this.cbxDriverCompanyDriver.Size = new System.Drawing.Size(195, 23);
            this.cbxDriverCompanyDriver.TabIndex = 515;
            this.cbxDriverCompanyDriver.Text = "Click For Company Driver";
            // With UseVisualStyleBackColor false, the control paints its own BackColor instead of
            // the current visual-style theme background, so any color given to it shows as set.
            this.cbxDriverCompanyDriver.UseVisualStyleBackColor = false;
            // Starts hidden. While Visible is false it is not painted, cannot be clicked and is
            // skipped by Tab, so its caption only matters once other form code sets Visible to
            // true.
            this.cbxDriverCompanyDriver.Visible = false;
            //
            // groupBoxDepositAccount
            //
            this.groupBoxDepositAccount.BackColor = System.Drawing.Color.Orange;
            // Sixteen children are attached to the deposit group. Their Location values are
            // offsets from the group's own top-left corner, not from the form:
            // cmbDepositAccountTruckDepositHolder at (218,104), for example, sits 218 pixels right
            // of the group's left edge. Hiding the group further down also hides every child
            // listed here, whatever their own Visible values are.
            this.groupBoxDepositAccount.Controls.Add(this.cmbDepositAccountTruckDepositHolder);
            this.groupBoxDepositAccount.Controls.Add(this.label561);
            this.groupBoxDepositAccount.Controls.Add(this.cmbDepositAccountTruckList);
            this.groupBoxDepositAccount.Controls.Add(this.lblDepositAccountDriverNumber);
            this.groupBoxDepositAccount.Controls.Add(this.lblDepositAccountNotYetCollected);
            this.groupBoxDepositAccount.Controls.Add(this.cbxDepositAccountStartingBalance);
            this.groupBoxDepositAccount.Controls.Add(this.label513);
            this.groupBoxDepositAccount.Controls.Add(this.cbxDepositAccountRefund);
            this.groupBoxDepositAccount.Controls.Add(this.cbxDepositAccountCollect);
            this.groupBoxDepositAccount.Controls.Add(this.btnDepositAccountSave);
            this.groupBoxDepositAccount.Controls.Add(this.txtDepositAccountAmount);
            this.groupBoxDepositAccount.Controls.Add(this.mtxtDepositAccountDate);
            this.groupBoxDepositAccount.Controls.Add(this.label515);
            this.groupBoxDepositAccount.Controls.Add(this.label514);
            this.groupBoxDepositAccount.Controls.Add(this.lblDepositAccountCurrent);
            this.groupBoxDepositAccount.Controls.Add(this.label512);
            // The group's regular Calibri 10 font is inherited by any child that sets no Font of
            // its own. In this block that applies to both combo boxes,
            // cmbDepositAccountTruckDepositHolder and cmbDepositAccountTruckList. The labels,
            // check-style controls and text boxes override it with their own fonts.
            this.groupBoxDepositAccount.Font = new System.Drawing.Font("Calibri", 10.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Placed at (774,443) with size 336x241, the panel spans x 774 to 1110 and y 443 to
            // 684 on its parent.
            this.groupBoxDepositAccount.Location = new System.Drawing.Point(774, 443);
            this.groupBoxDepositAccount.Name = "groupBoxDepositAccount";
            this.groupBoxDepositAccount.Size = new System.Drawing.Size(336, 241);
            // A group box never takes focus itself, hence TabStop false. TabIndex 514 only
            // positions the group among its siblings. When Tab moves into the group, its children
            // are visited in their own TabIndex order.
            this.groupBoxDepositAccount.TabIndex = 514;
            this.groupBoxDepositAccount.TabStop = false;
            this.groupBoxDepositAccount.Text = "View/Add/Deduct Deposit Amounts";
            // The whole deposit panel starts hidden. Until form code sets Visible to true, none of
            // its sixteen children can be seen, clicked or reached by Tab.
            this.groupBoxDepositAccount.Visible = false;
            //
            // cmbDepositAccountTruckDepositHolder
            //
            this.cmbDepositAccountTruckDepositHolder.FormattingEnabled = true;
            // Placed at x 218, just right of cmbDepositAccountTruckList, which ends at 122 + 88 =
            // 210, leaving an 8-pixel gap on the same row.
            this.cmbDepositAccountTruckDepositHolder.Location = new System.Drawing.Point(218, 104);
            this.cmbDepositAccountTruckDepositHolder.Name = "cmbDepositAccountTruckDepositHolder";
            this.cmbDepositAccountTruckDepositHolder.Size = new System.Drawing.Size(108, 23);
            this.cmbDepositAccountTruckDepositHolder.TabIndex = 429;
            // No Items are added to this combo box here, so the Text value is its only initial
            // content.
            this.cmbDepositAccountTruckDepositHolder.Text = "TruckDepositHolder";
            // Hidden on its own as well as through its group. Showing groupBoxDepositAccount
            // therefore still leaves this combo box invisible unless its own Visible is also set
            // to true.
            this.cmbDepositAccountTruckDepositHolder.Visible = false;
            //
            // label561
            //
            this.label561.AutoSize = true;
            // The bold font overrides the group's inherited regular Calibri for this caption only.
            this.label561.Font = new System.Drawing.Font("Calibri", 10.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The label's y of 109 is three pixels below the truck combo's 106, which lines the
            // 17-pixel-high caption up with the 23-pixel-high box beside it. The date and amount
            // captions further down use the same 3-pixel offset (56 against 53, 82 against 79).
            this.label561.Location = new System.Drawing.Point(12, 109);
            this.label561.Name = "label561";
            this.label561.Size = new System.Drawing.Size(95, 17);
            this.label561.TabIndex = 428;
            this.label561.Text = "Truck Number:";
            //
            // cmbDepositAccountTruckList
            //
            this.cmbDepositAccountTruckList.FormattingEnabled = true;
            // With x 122 and width 88, this combo lines up in one column with the date and amount
            // boxes, which also start at x 122 with width 88.
            this.cmbDepositAccountTruckList.Location = new System.Drawing.Point(122, 106);
            this.cmbDepositAccountTruckList.Name = "cmbDepositAccountTruckList";
            this.cmbDepositAccountTruckList.Size = new System.Drawing.Size(88, 23);
            // TabIndex 427 makes the truck list the last focusable visible child of the group:
            // date 88, amount 89, save 90, collect 421, refund 422, starting amount 424, then 427.
            // The hidden holder combo at 429 is skipped.
            this.cmbDepositAccountTruckList.TabIndex = 427;
            //
            // lblDepositAccountDriverNumber
            //
            this.lblDepositAccountDriverNumber.AutoSize = true;
            // At 8 points this text is smaller than the rest of the panel, which uses 9 to 12
            // points.
            this.lblDepositAccountDriverNumber.Font = new System.Drawing.Font("Calibri", 8.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDepositAccountDriverNumber.Location = new System.Drawing.Point(193, 178);
            this.lblDepositAccountDriverNumber.Name = "lblDepositAccountDriverNumber";
            this.lblDepositAccountDriverNumber.Size = new System.Drawing.Size(49, 13);
            this.lblDepositAccountDriverNumber.TabIndex = 426;
            this.lblDepositAccountDriverNumber.Text = "label519";
            //
            // lblDepositAccountNotYetCollected
            //
            this.lblDepositAccountNotYetCollected.AutoSize = true;
            // The light green background marks this status caption apart from the plain captions
            // around it.
            this.lblDepositAccountNotYetCollected.BackColor = System.Drawing.Color.LightGreen;
            // FontStyle is a flags enum, so Bold | Italic combines both styles into one value (1 |
            // 2 = 3). The same combination recurs on the check-style controls and label513 below.
            this.lblDepositAccountNotYetCollected.Font = new System.Drawing.Font("Calibri", 10.0F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // At (212,55) this caption sits on the date row, two pixels right of the date box,
            // which ends at 122 + 88 = 210.
            this.lblDepositAccountNotYetCollected.Location = new System.Drawing.Point(212, 55);
            this.lblDepositAccountNotYetCollected.Name = "lblDepositAccountNotYetCollected";
            this.lblDepositAccountNotYetCollected.Size = new System.Drawing.Size(105, 17);
            this.lblDepositAccountNotYetCollected.TabIndex = 425;
            this.lblDepositAccountNotYetCollected.Text = "Not Yet Collected";
            //
            // cbxDepositAccountStartingBalance
            //
            this.cbxDepositAccountStartingBalance.AutoSize = true;
            this.cbxDepositAccountStartingBalance.Font = new System.Drawing.Font("Calibri", 9.0F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxDepositAccountStartingBalance.Location = new System.Drawing.Point(15, 161);
            this.cbxDepositAccountStartingBalance.Name = "cbxDepositAccountStartingBalance";
            // Because AutoSize is true, the recorded 226x18 is recalculated at runtime from the
            // text and font. A longer caption would widen the control rather than clip it.
            this.cbxDepositAccountStartingBalance.Size = new System.Drawing.Size(226, 18);
            this.cbxDepositAccountStartingBalance.TabIndex = 424;
            this.cbxDepositAccountStartingBalance.Text = "Click To Enter Starting/Adjusting Amount";
            // Theme painting is kept here, unlike the save button, whose custom color needs
            // UseVisualStyleBackColor false.
            this.cbxDepositAccountStartingBalance.UseVisualStyleBackColor = true;
            //
            // label513
            //
            this.label513.AutoSize = true;
            this.label513.BackColor = System.Drawing.Color.Yellow;
            this.label513.Font = new System.Drawing.Font("Calibri", 10.0F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label513.Location = new System.Drawing.Point(11, 189);
            this.label513.Name = "label513";
            // The height of 34 is two 17-pixel Calibri lines, because the text below contains a
            // line break.
            this.label513.Size = new System.Drawing.Size(156, 34);
            this.label513.TabIndex = 423;
            // The "\r\n" pair splits the caption into two lines. With AutoSize, the label grows
            // downward to fit both lines.
            this.label513.Text = "Funds Collected/Refunded\r\nvia the Driver Settlement";
            //
            // cbxDepositAccountRefund
            //
            this.cbxDepositAccountRefund.AutoSize = true;
            this.cbxDepositAccountRefund.Font = new System.Drawing.Font("Calibri", 9.0F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Collect (x 15) and refund (x 177) share the row at y 140. The starting/adjusting
            // amount option sits on the next row at y 161, so the three options form a small grid
            // under the truck row.
            this.cbxDepositAccountRefund.Location = new System.Drawing.Point(177, 140);
            this.cbxDepositAccountRefund.Name = "cbxDepositAccountRefund";
            this.cbxDepositAccountRefund.Size = new System.Drawing.Size(101, 18);
            this.cbxDepositAccountRefund.TabIndex = 422;
            this.cbxDepositAccountRefund.Text = "Click To Refund";
            this.cbxDepositAccountRefund.UseVisualStyleBackColor = true;
            //
            // cbxDepositAccountCollect
            //
            this.cbxDepositAccountCollect.AutoSize = true;
            this.cbxDepositAccountCollect.Font = new System.Drawing.Font("Calibri", 9.0F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxDepositAccountCollect.Location = new System.Drawing.Point(15, 140);
            this.cbxDepositAccountCollect.Name = "cbxDepositAccountCollect";
            this.cbxDepositAccountCollect.Size = new System.Drawing.Size(99, 18);
            // TabIndex 421 puts collect ahead of refund (422) and the starting amount option
            // (424). Because save is 90, Tab reaches the save button before any of these three
            // options, even though they sit above it on screen.
            this.cbxDepositAccountCollect.TabIndex = 421;
            this.cbxDepositAccountCollect.Text = "Click To Collect";
            this.cbxDepositAccountCollect.UseVisualStyleBackColor = true;
            //
            // btnDepositAccountSave
            //
            this.btnDepositAccountSave.BackColor = System.Drawing.Color.DodgerBlue;
            // DodgerBlue only shows because UseVisualStyleBackColor is false further down. With it
            // true, the theme background would replace this color.
            this.btnDepositAccountSave.Font = new System.Drawing.Font("Calibri", 10.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // At (191,191) with size 140x36 the button ends at x 331 and y 227, inside the group's
            // 336x241 client area, leaving 5 pixels on the right and 14 below.
            this.btnDepositAccountSave.Location = new System.Drawing.Point(191, 191);
            this.btnDepositAccountSave.Name = "btnDepositAccountSave";
            this.btnDepositAccountSave.Size = new System.Drawing.Size(140, 36);
            // The low TabIndex 90 places the save button straight after date (88) and amount (89)
            // in the group's tab order. Tabbing from the amount field therefore lands on save
            // before the collect, refund, starting amount and truck controls.
            this.btnDepositAccountSave.TabIndex = 90;
            this.btnDepositAccountSave.Text = "Save Deposit Info";
            this.btnDepositAccountSave.UseVisualStyleBackColor = false;
            //
            // txtDepositAccountAmount
            //
            this.txtDepositAccountAmount.BackColor = System.Drawing.SystemColors.Info;
            // Upper casing converts any typed letters to capitals. Digits and punctuation in an
            // amount pass through unchanged, and nothing here limits the box to numbers.
            this.txtDepositAccountAmount.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // The pan-east cursor appears while the mouse is over the box. It is purely visual and
            // does not affect the text.
            this.txtDepositAccountAmount.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtDepositAccountAmount.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDepositAccountAmount.Location = new System.Drawing.Point(122, 79);
            this.txtDepositAccountAmount.Name = "txtDepositAccountAmount";
            this.txtDepositAccountAmount.Size = new System.Drawing.Size(88, 23);
            this.txtDepositAccountAmount.TabIndex = 89;
            this.txtDepositAccountAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // mtxtDepositAccountDate
            //
            this.mtxtDepositAccountDate.BackColor = System.Drawing.SystemColors.Info;
            this.mtxtDepositAccountDate.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mtxtDepositAccountDate.Location = new System.Drawing.Point(122, 53);
            // Each "0" requires one digit, so the mask takes eight digits in two-two-four groups.
            // In a mask, "/" is the culture's date separator rather than a fixed slash: under a
            // culture whose separator is ".", the box shows 01.02.2024 instead of 01/02/2024.
            this.mtxtDepositAccountDate.Mask = "00/00/0000";
            this.mtxtDepositAccountDate.Name = "mtxtDepositAccountDate";
            this.mtxtDepositAccountDate.Size = new System.Drawing.Size(88, 23);
            this.mtxtDepositAccountDate.TabIndex = 88;
            this.mtxtDepositAccountDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // With ValidatingType set to DateTime, validating the control parses its text as a
            // date and raises TypeValidationCompleted with whether parsing succeeded. The mask
            // only guarantees digits in each slot, so 13/45/2024 fills all eight positions yet
            // still fails the parse. Day and month order follow the current culture.
            this.mtxtDepositAccountDate.ValidatingType = typeof(System.DateTime);
            //
            // label515
            //
            this.label515.AutoSize = true;
            this.label515.Font = new System.Drawing.Font("Calibri", 10.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label515.Location = new System.Drawing.Point(12, 56);
            this.label515.Name = "label515";
            this.label515.Size = new System.Drawing.Size(75, 17);
            // Labels never receive focus. This label sharing TabIndex 0 with label514,
            // lblDepositAccountCurrent and label512 therefore has no effect on tab order.
            this.label515.TabIndex = 0;
            this.label515.Text = "Enter Date:";
            //
            // label514
            //
            this.label514.AutoSize = true;
            this.label514.Font = new System.Drawing.Font("Calibri", 10.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label514.Location = new System.Drawing.Point(12, 82);
            this.label514.Name = "label514";
            this.label514.Size = new System.Drawing.Size(95, 17);
            this.label514.TabIndex = 0;
            this.label514.Text = "Enter Amount:";
            //
            // lblDepositAccountCurrent
            //
            this.lblDepositAccountCurrent.AutoSize = true;
            this.lblDepositAccountCurrent.Font = new System.Drawing.Font("Calibri", 12.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Sits to the right of label512 on the same row. label512 ends at 11 + 178 = 189, and
            // this label starts at 209. Both use 12-point bold, larger than the rest of the panel.
            this.lblDepositAccountCurrent.Location = new System.Drawing.Point(209, 25);
            this.lblDepositAccountCurrent.Name = "lblDepositAccountCurrent";
            this.lblDepositAccountCurrent.Size = new System.Drawing.Size(122, 19);
            this.lblDepositAccountCurrent.TabIndex = 0;
            this.lblDepositAccountCurrent.Text = "Deposit Balance:";
            //
            // label512
            //
            this.label512.AutoSize = true;
            this.label512.Font = new System.Drawing.Font("Calibri", 12.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label512.Location = new System.Drawing.Point(11, 25);
            this.label512.Name = "label512";
            this.label512.Size = new System.Drawing.Size(178, 19);
            this.label512.TabIndex = 0;
            this.label512.Text = "Current Deposit Balance:";
            //
            // btnDriverSaveData
            //
            this.btnDriverSaveData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // The Bottom | Right anchor set just above keeps the button at a fixed distance from
            // its parent's bottom and right edges when the parent is resized. Without it, the
            // button would stay at its top-left coordinates and drift away from that corner.
            this.btnDriverSaveData.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnDriverSaveData.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDriverSaveData.Font = new System.Drawing.Font("Calibri", 10.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // At (1229,635) and 195 wide, the button's right edge is at 1424, the same as the
            // right column of group boxes, which start at x 1083 and are 341 wide.
            this.btnDriverSaveData.Location = new System.Drawing.Point(1229, 635);
            this.btnDriverSaveData.Name = "btnDriverSaveData";
            this.btnDriverSaveData.Size = new System.Drawing.Size(195, 36);
            this.btnDriverSaveData.TabIndex = 513;
            this.btnDriverSaveData.Text = "Save Driver Data";
            this.btnDriverSaveData.UseVisualStyleBackColor = false;
            // Enter fires when focus moves onto the button, whether by Tab or by a mouse press. A
            // mouse press gives focus before any click on it is raised, so the form's
            // btnDriverSaveData_Enter runs first in both cases.
            this.btnDriverSaveData.Enter += new System.EventHandler(this.btnDriverSaveData_Enter);
            //
            // lblDriverActiveInActive
            //
            this.lblDriverActiveInActive.AutoEllipsis = true;
            // With AutoSize also true, the label grows to fit its text, so the ellipsis that
            // AutoEllipsis would draw for clipped text never appears.
            this.lblDriverActiveInActive.AutoSize = true;
            this.lblDriverActiveInActive.BackColor = System.Drawing.Color.LightGray;
            this.lblDriverActiveInActive.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // The font size of 14 uses the default unit, points. If this font family is not
            // installed, the Font constructor falls back to a default family instead of failing.
            this.lblDriverActiveInActive.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
            // At (47,82) the status label starts the row under groupBoxDriverStartLast, which
            // covers y 14 to 72. label45 and txtDriverNumber follow on the same row at x 138 and
            // 301.
            this.lblDriverActiveInActive.Location = new System.Drawing.Point(47, 82);
            this.lblDriverActiveInActive.Name = "lblDriverActiveInActive";
            this.lblDriverActiveInActive.Size = new System.Drawing.Size(67, 26);
            this.lblDriverActiveInActive.TabIndex = 512;
            this.lblDriverActiveInActive.Text = "Active";
            //
            // groupBox12
            //
            this.groupBox12.BackColor = System.Drawing.SystemColors.ActiveCaption;
            // Twenty-two children are attached to groupBox12. Each date row pairs a caption at x
            // 6, a date box at x 218 and a disabled day-count box at x 320, all on the same y: 60,
            // 85, 110, 135, 160 and 187. The license number and state fields sit on the top row at
            // y 34.
            this.groupBox12.Controls.Add(this.txtDriverDrugAndAlcoholClearingValidDays);
            this.groupBox12.Controls.Add(this.txtDriverMVRValidDays);
            this.groupBox12.Controls.Add(this.txtDriverCertificateOfViolationsValidDays);
            this.groupBox12.Controls.Add(this.txtDriverMedicalValidDays);
            this.groupBox12.Controls.Add(this.txtDriverLicenseValidDays);
            this.groupBox12.Controls.Add(this.txtDriverYearsAsDriver);
            this.groupBox12.Controls.Add(this.txtDriverLicenseNumber);
            this.groupBox12.Controls.Add(this.label100);
            this.groupBox12.Controls.Add(this.txtDriverLicenseState);
            this.groupBox12.Controls.Add(this.label99);
            this.groupBox12.Controls.Add(this.mtxtDriverDrugAndAlcoholClearingExpiry);
            this.groupBox12.Controls.Add(this.mtxtDriverMVRExpiry);
            this.groupBox12.Controls.Add(this.mtxtDriverCertificateOfViolationsExpiry);
            this.groupBox12.Controls.Add(this.mtxtDriverMedicalCardExpiryDate);
            this.groupBox12.Controls.Add(this.label255);
            this.groupBox12.Controls.Add(this.label254);
            this.groupBox12.Controls.Add(this.label252);
            this.groupBox12.Controls.Add(this.label47);
            this.groupBox12.Controls.Add(this.mtxtDriverLicenseExpiryDate);
            this.groupBox12.Controls.Add(this.label35);
            this.groupBox12.Controls.Add(this.mtxtDriverLicenseFirstIssuedDate);
            this.groupBox12.Controls.Add(this.label42);
            this.groupBox12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox12.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // At (35,475) with size 421x229 the group covers x 35 to 456 and y 475 to 704. The
            // right-hand day-count column ends at 320 + 89 = 409, leaving 12 pixels of margin
            // inside the group.
            this.groupBox12.Location = new System.Drawing.Point(35, 475);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(421, 229);
            this.groupBox12.TabIndex = 511;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Required Driver Information";
            //
            // txtDriverDrugAndAlcoholClearingValidDays
            //
            this.txtDriverDrugAndAlcoholClearingValidDays.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // Disabled, so the user cannot type here or focus the box, and its text is drawn
            // greyed. Its value can only change through code setting Text.
            this.txtDriverDrugAndAlcoholClearingValidDays.Enabled = false;
            this.txtDriverDrugAndAlcoholClearingValidDays.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDriverDrugAndAlcoholClearingValidDays.Location = new System.Drawing.Point(320, 187);
            this.txtDriverDrugAndAlcoholClearingValidDays.Name = "txtDriverDrugAndAlcoholClearingValidDays";
            this.txtDriverDrugAndAlcoholClearingValidDays.Size = new System.Drawing.Size(89, 23);
            // Six disabled boxes share TabIndex 102. Disabled controls are skipped by Tab, so this
            // shared value does not decide any focus order.
            this.txtDriverDrugAndAlcoholClearingValidDays.TabIndex = 102;
            //
            // txtDriverMVRValidDays
            //
            this.txtDriverMVRValidDays.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // Pairs with mtxtDriverMVRExpiry on the row at y 160. The date box ends at 218 + 96 =
            // 314, and this box starts at 320.
            this.txtDriverMVRValidDays.Enabled = false;
            this.txtDriverMVRValidDays.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDriverMVRValidDays.Location = new System.Drawing.Point(320, 160);
            this.txtDriverMVRValidDays.Name = "txtDriverMVRValidDays";
            this.txtDriverMVRValidDays.Size = new System.Drawing.Size(89, 23);
            this.txtDriverMVRValidDays.TabIndex = 102;
            //
            // txtDriverCertificateOfViolationsValidDays
            //
            this.txtDriverCertificateOfViolationsValidDays.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // Pairs with mtxtDriverCertificateOfViolationsExpiry on the row at y 135.
            this.txtDriverCertificateOfViolationsValidDays.Enabled = false;
            this.txtDriverCertificateOfViolationsValidDays.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDriverCertificateOfViolationsValidDays.Location = new System.Drawing.Point(320, 135);
            this.txtDriverCertificateOfViolationsValidDays.Name = "txtDriverCertificateOfViolationsValidDays";
            this.txtDriverCertificateOfViolationsValidDays.Size = new System.Drawing.Size(89, 23);
            this.txtDriverCertificateOfViolationsValidDays.TabIndex = 102;
            //
            // txtDriverMedicalValidDays
            //
            this.txtDriverMedicalValidDays.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // Pairs with mtxtDriverMedicalCardExpiryDate on the row at y 110.
            this.txtDriverMedicalValidDays.Enabled = false;
            this.txtDriverMedicalValidDays.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDriverMedicalValidDays.Location = new System.Drawing.Point(320, 110);
            this.txtDriverMedicalValidDays.Name = "txtDriverMedicalValidDays";
            this.txtDriverMedicalValidDays.Size = new System.Drawing.Size(89, 23);
            this.txtDriverMedicalValidDays.TabIndex = 102;
            //
            // txtDriverLicenseValidDays
            //
            this.txtDriverLicenseValidDays.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // Pairs with mtxtDriverLicenseExpiryDate on the row at y 85.
            this.txtDriverLicenseValidDays.Enabled = false;
            this.txtDriverLicenseValidDays.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDriverLicenseValidDays.Location = new System.Drawing.Point(320, 85);
            this.txtDriverLicenseValidDays.Name = "txtDriverLicenseValidDays";
            this.txtDriverLicenseValidDays.Size = new System.Drawing.Size(89, 23);
            this.txtDriverLicenseValidDays.TabIndex = 102;
            //
            // txtDriverYearsAsDriver
            //
            this.txtDriverYearsAsDriver.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // Pairs with mtxtDriverLicenseFirstIssuedDate on the row at y 60. Like the other
            // day-count boxes it is read-only to the user because Enabled is false.
            this.txtDriverYearsAsDriver.Enabled = false;
            this.txtDriverYearsAsDriver.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDriverYearsAsDriver.Location = new System.Drawing.Point(320, 60);
            this.txtDriverYearsAsDriver.Name = "txtDriverYearsAsDriver";
            this.txtDriverYearsAsDriver.Size = new System.Drawing.Size(89, 23);
            this.txtDriverYearsAsDriver.TabIndex = 102;
            //
            // txtDriverLicenseNumber
            //
            this.txtDriverLicenseNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDriverLicenseNumber.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // At (170,34) and 125 wide, the box spans x 170 to 295. Its caption label100 at x 6
            // and 154 wide ends at 160, leaving a 10-pixel gap.
            this.txtDriverLicenseNumber.Location = new System.Drawing.Point(170, 34);
            this.txtDriverLicenseNumber.Name = "txtDriverLicenseNumber";
            this.txtDriverLicenseNumber.Size = new System.Drawing.Size(125, 23);
            // TabIndex 100 is the highest of the focusable children in this group. Tab visits
            // first issued (93), license expiry (95), the four dates sharing 97, state (98), and
            // only then this number field, even though it sits on the top row.
            this.txtDriverLicenseNumber.TabIndex = 100;
            //
            // label100
            //
            this.label100.AutoEllipsis = true;
            this.label100.AutoSize = true;
            this.label100.BackColor = System.Drawing.Color.LightGray;
            this.label100.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label100.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label100.Location = new System.Drawing.Point(6, 36);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(154, 20);
            this.label100.TabIndex = 101;
            this.label100.Text = "Driver License Number:";
            //
            // txtDriverLicenseState
            //
            this.txtDriverLicenseState.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDriverLicenseState.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // At x 373 and 36 wide the state box ends at 409, in line with the right edge of the
            // day-count column below it. It starts one pixel after label99, which spans 325 to
            // 372.
            this.txtDriverLicenseState.Location = new System.Drawing.Point(373, 34);
            this.txtDriverLicenseState.Name = "txtDriverLicenseState";
            this.txtDriverLicenseState.Size = new System.Drawing.Size(36, 23);
            this.txtDriverLicenseState.TabIndex = 98;
            this.txtDriverLicenseState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label99
            //
            this.label99.AutoEllipsis = true;
            this.label99.AutoSize = true;
            this.label99.BackColor = System.Drawing.Color.LightGray;
            this.label99.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label99.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label99.Location = new System.Drawing.Point(325, 36);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(47, 20);
            this.label99.TabIndex = 99;
            this.label99.Text = "State:";
            //
            // mtxtDriverDrugAndAlcoholClearingExpiry
            //
            this.mtxtDriverDrugAndAlcoholClearingExpiry.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // Explicit font arguments make this box's Franklin Gothic Demi 10 independent of the
            // group font, even though they match.
            this.mtxtDriverDrugAndAlcoholClearingExpiry.Location = new System.Drawing.Point(218, 187);
            // Eight required digits, with the culture's date separator between the groups, as for
            // every date box in this method.
            this.mtxtDriverDrugAndAlcoholClearingExpiry.Mask = "00/00/0000";
            this.mtxtDriverDrugAndAlcoholClearingExpiry.Name = "mtxtDriverDrugAndAlcoholClearingExpiry";
            this.mtxtDriverDrugAndAlcoholClearingExpiry.Size = new System.Drawing.Size(96, 23);
            // Four date boxes share TabIndex 97. For equal values, the tab order among them falls
            // back to their order in the parent's Controls collection, so changing the
            // Controls.Add order above changes the tab sequence.
            this.mtxtDriverDrugAndAlcoholClearingExpiry.TabIndex = 97;
            this.mtxtDriverDrugAndAlcoholClearingExpiry.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Validation parses the text as a DateTime and reports the result through
            // TypeValidationCompleted. A fully filled but impossible date such as 02/30/2024 is
            // reported as invalid.
            this.mtxtDriverDrugAndAlcoholClearingExpiry.ValidatingType = typeof(System.DateTime);
            //
            // mtxtDriverMVRExpiry
            //
            this.mtxtDriverMVRExpiry.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // Row y 160, between the certificate row at 135 and the drug and alcohol row at 187.
            // That last step of 27 pixels is 2 wider than the 25-pixel spacing of the rows above.
            this.mtxtDriverMVRExpiry.Location = new System.Drawing.Point(218, 160);
            this.mtxtDriverMVRExpiry.Mask = "00/00/0000";
            this.mtxtDriverMVRExpiry.Name = "mtxtDriverMVRExpiry";
            this.mtxtDriverMVRExpiry.Size = new System.Drawing.Size(96, 23);
            this.mtxtDriverMVRExpiry.TabIndex = 97;
            this.mtxtDriverMVRExpiry.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtxtDriverMVRExpiry.ValidatingType = typeof(System.DateTime);
            //
            // mtxtDriverCertificateOfViolationsExpiry
            //
            this.mtxtDriverCertificateOfViolationsExpiry.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.mtxtDriverCertificateOfViolationsExpiry.Location = new System.Drawing.Point(218, 135);
            this.mtxtDriverCertificateOfViolationsExpiry.Mask = "00/00/0000";
            this.mtxtDriverCertificateOfViolationsExpiry.Name = "mtxtDriverCertificateOfViolationsExpiry";
            this.mtxtDriverCertificateOfViolationsExpiry.Size = new System.Drawing.Size(96, 23);
            this.mtxtDriverCertificateOfViolationsExpiry.TabIndex = 97;
            this.mtxtDriverCertificateOfViolationsExpiry.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtxtDriverCertificateOfViolationsExpiry.ValidatingType = typeof(System.DateTime);
            //
            // mtxtDriverMedicalCardExpiryDate
            //
            this.mtxtDriverMedicalCardExpiryDate.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // Row y 110, matching txtDriverMedicalValidDays at x 320 and caption label47 at x 6.
            this.mtxtDriverMedicalCardExpiryDate.Location = new System.Drawing.Point(218, 110);
            this.mtxtDriverMedicalCardExpiryDate.Mask = "00/00/0000";
            this.mtxtDriverMedicalCardExpiryDate.Name = "mtxtDriverMedicalCardExpiryDate";
            this.mtxtDriverMedicalCardExpiryDate.Size = new System.Drawing.Size(96, 23);
            this.mtxtDriverMedicalCardExpiryDate.TabIndex = 97;
            this.mtxtDriverMedicalCardExpiryDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtxtDriverMedicalCardExpiryDate.ValidatingType = typeof(System.DateTime);
            //
            // label255
            //
            this.label255.AutoEllipsis = true;
            this.label255.AutoSize = true;
            this.label255.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label255.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label255.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The caption's y of 189 is two pixels below its 23-pixel date box at 187, which
            // centers the 20-pixel bordered label against it. Every caption in this group uses the
            // same 2-pixel offset.
            this.label255.Location = new System.Drawing.Point(6, 189);
            this.label255.Name = "label255";
            // Width 215 is the widest caption in the group. It ends at 6 + 215 = 221, three pixels
            // past the date column's start at 218, while the other captions end before it.
            this.label255.Size = new System.Drawing.Size(215, 20);
            this.label255.TabIndex = 96;
            this.label255.Text = "Drug And Alcohol Clearing Date:";
            //
            // label254
            //
            this.label254.AutoEllipsis = true;
            this.label254.AutoSize = true;
            // Date captions in this group use LightSteelBlue, while the license number and state
            // captions use LightGray, which visually separates the date rows from the identity
            // fields.
            this.label254.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label254.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label254.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label254.Location = new System.Drawing.Point(6, 162);
            this.label254.Name = "label254";
            this.label254.Size = new System.Drawing.Size(145, 20);
            this.label254.TabIndex = 96;
            this.label254.Text = "MVR Expiration Date:";
            //
            // label252
            //
            this.label252.AutoEllipsis = true;
            this.label252.AutoSize = true;
            this.label252.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label252.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label252.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label252.Location = new System.Drawing.Point(6, 137);
            this.label252.Name = "label252";
            this.label252.Size = new System.Drawing.Size(197, 20);
            this.label252.TabIndex = 96;
            this.label252.Text = "Certificate Of Violations Date:";
            //
            // label47
            //
            this.label47.AutoEllipsis = true;
            this.label47.AutoSize = true;
            this.label47.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label47.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label47.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(6, 112);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(200, 20);
            this.label47.TabIndex = 96;
            this.label47.Text = "Medical Card Expiration Date:";
            //
            // mtxtDriverLicenseExpiryDate
            //
            this.mtxtDriverLicenseExpiryDate.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // Row y 85, beside txtDriverLicenseValidDays, with caption label35 at y 87.
            this.mtxtDriverLicenseExpiryDate.Location = new System.Drawing.Point(218, 85);
            this.mtxtDriverLicenseExpiryDate.Mask = "00/00/0000";
            this.mtxtDriverLicenseExpiryDate.Name = "mtxtDriverLicenseExpiryDate";
            this.mtxtDriverLicenseExpiryDate.Size = new System.Drawing.Size(96, 23);
            // TabIndex 95 puts license expiry right after first issued (93) and before the four
            // date boxes sharing 97.
            this.mtxtDriverLicenseExpiryDate.TabIndex = 95;
            this.mtxtDriverLicenseExpiryDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtxtDriverLicenseExpiryDate.ValidatingType = typeof(System.DateTime);
            //
            // label35
            //
            this.label35.AutoEllipsis = true;
            this.label35.AutoSize = true;
            this.label35.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label35.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label35.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.Location = new System.Drawing.Point(6, 87);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(163, 20);
            this.label35.TabIndex = 94;
            this.label35.Text = "License Expiration Date:";
            //
            // mtxtDriverLicenseFirstIssuedDate
            //
            this.mtxtDriverLicenseFirstIssuedDate.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // Topmost date row at y 60. With TabIndex 93, it is the first focusable control in the
            // group.
            this.mtxtDriverLicenseFirstIssuedDate.Location = new System.Drawing.Point(218, 60);
            this.mtxtDriverLicenseFirstIssuedDate.Mask = "00/00/0000";
            this.mtxtDriverLicenseFirstIssuedDate.Name = "mtxtDriverLicenseFirstIssuedDate";
            this.mtxtDriverLicenseFirstIssuedDate.Size = new System.Drawing.Size(96, 23);
            this.mtxtDriverLicenseFirstIssuedDate.TabIndex = 93;
            this.mtxtDriverLicenseFirstIssuedDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtxtDriverLicenseFirstIssuedDate.ValidatingType = typeof(System.DateTime);
            //
            // label42
            //
            this.label42.AutoEllipsis = true;
            this.label42.AutoSize = true;
            this.label42.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label42.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label42.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new System.Drawing.Point(6, 62);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(212, 20);
            this.label42.TabIndex = 92;
            this.label42.Text = "Driver License First Issued Date:";
            //
            // txtELD_UserName
            //
            this.txtELD_UserName.BackColor = System.Drawing.Color.White;
            // Unlike the bank and license fields, this box sets no CharacterCasing, so a user name
            // or email address keeps the letter case exactly as typed.
            this.txtELD_UserName.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtELD_UserName.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // Placed at (618,617), 28 pixels below its caption label572 at (618,589). Both share
            // the left x of 618, so they read as one labelled field.
            this.txtELD_UserName.Location = new System.Drawing.Point(618, 617);
            this.txtELD_UserName.Name = "txtELD_UserName";
            this.txtELD_UserName.Size = new System.Drawing.Size(281, 23);
            this.txtELD_UserName.TabIndex = 509;
            this.txtELD_UserName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label572
            //
            this.label572.AutoSize = true;
            this.label572.BackColor = System.Drawing.Color.LightGray;
            this.label572.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label572.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.label572.Location = new System.Drawing.Point(618, 589);
            this.label572.Name = "label572";
            this.label572.Size = new System.Drawing.Size(201, 20);
            this.label572.TabIndex = 510;
            this.label572.Text = "ELD UserName/Email Address";
            //
            // groupBox8
            //
            this.groupBox8.BackColor = System.Drawing.Color.Silver;
            // Six children are attached: three routing or account boxes and their captions, one
            // row each at y 33, 59 and 85.
            this.groupBox8.Controls.Add(this.txtDriversBankAccountNumber);
            this.groupBox8.Controls.Add(this.label541);
            this.groupBox8.Controls.Add(this.txtDriversWireRouting);
            this.groupBox8.Controls.Add(this.label540);
            this.groupBox8.Controls.Add(this.txtDriversACHRouting);
            this.groupBox8.Controls.Add(this.label539);
            this.groupBox8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            // The 12-point group font only sizes the group's own title. Every child here sets its
            // own 10-point font.
            this.groupBox8.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // At (1083,147) with height 122 the group spans y 147 to 269. It sits 5 pixels under
            // groupBoxPayPlan, which ends at 17 + 125 = 142.
            this.groupBox8.Location = new System.Drawing.Point(1083, 147);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(341, 122);
            this.groupBox8.TabIndex = 508;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Settlement Bank Account Details";
            //
            // txtDriversBankAccountNumber
            //
            this.txtDriversBankAccountNumber.BackColor = System.Drawing.Color.White;
            // Upper casing capitalises any letters typed into the account number. Digits are not
            // changed.
            this.txtDriversBankAccountNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDriversBankAccountNumber.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtDriversBankAccountNumber.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // Starting at x 92 and 175 wide, this box ends at 267, the same right edge as the wire
            // and ACH routing boxes (145 + 122 = 267), though it starts further left.
            this.txtDriversBankAccountNumber.Location = new System.Drawing.Point(92, 85);
            this.txtDriversBankAccountNumber.Name = "txtDriversBankAccountNumber";
            this.txtDriversBankAccountNumber.Size = new System.Drawing.Size(175, 23);
            // Tab order in this group runs ACH routing 402, wire routing 404, account number 406,
            // top to bottom. The odd numbers in between belong to captions, which take no focus.
            this.txtDriversBankAccountNumber.TabIndex = 406;
            this.txtDriversBankAccountNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label541
            //
            this.label541.AutoSize = true;
            this.label541.BackColor = System.Drawing.Color.LightGray;
            this.label541.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label541.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.label541.Location = new System.Drawing.Point(10, 87);
            this.label541.Name = "label541";
            this.label541.Size = new System.Drawing.Size(74, 20);
            this.label541.TabIndex = 407;
            this.label541.Text = "Account#:";
            //
            // txtDriversWireRouting
            //
            this.txtDriversWireRouting.BackColor = System.Drawing.Color.White;
            this.txtDriversWireRouting.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDriversWireRouting.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtDriversWireRouting.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.txtDriversWireRouting.Location = new System.Drawing.Point(145, 59);
            this.txtDriversWireRouting.Name = "txtDriversWireRouting";
            this.txtDriversWireRouting.Size = new System.Drawing.Size(122, 23);
            this.txtDriversWireRouting.TabIndex = 404;
            this.txtDriversWireRouting.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label540
            //
            this.label540.AutoSize = true;
            this.label540.BackColor = System.Drawing.Color.LightGray;
            this.label540.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label540.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.label540.Location = new System.Drawing.Point(10, 61);
            this.label540.Name = "label540";
            this.label540.Size = new System.Drawing.Size(104, 20);
            this.label540.TabIndex = 405;
            this.label540.Text = "Wire Routing#:";
            //
            // txtDriversACHRouting
            //
            this.txtDriversACHRouting.BackColor = System.Drawing.Color.White;
            this.txtDriversACHRouting.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDriversACHRouting.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtDriversACHRouting.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.txtDriversACHRouting.Location = new System.Drawing.Point(145, 33);
            this.txtDriversACHRouting.Name = "txtDriversACHRouting";
            this.txtDriversACHRouting.Size = new System.Drawing.Size(122, 23);
            this.txtDriversACHRouting.TabIndex = 402;
            this.txtDriversACHRouting.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label539
            //
            this.label539.AutoSize = true;
            this.label539.BackColor = System.Drawing.Color.LightGray;
            this.label539.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label539.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.label539.Location = new System.Drawing.Point(10, 35);
            this.label539.Name = "label539";
            this.label539.Size = new System.Drawing.Size(103, 20);
            this.label539.TabIndex = 403;
            this.label539.Text = "ACH Routing#:";
            //
            // groupBox21
            //
            this.groupBox21.BackColor = System.Drawing.Color.Silver;
            // Seven children are attached, including two web browser controls that start hidden
            // and overlap the setup button area.
            this.groupBox21.Controls.Add(this.btnCreateAndGetCreds);
            this.groupBox21.Controls.Add(this.webBrowserGetCred);
            this.groupBox21.Controls.Add(this.webBrowserCreateCred);
            this.groupBox21.Controls.Add(this.txtAppPassword);
            this.groupBox21.Controls.Add(this.lblDriverAppSetupInstructions);
            this.groupBox21.Controls.Add(this.label549);
            this.groupBox21.Controls.Add(this.lblDriverApp);
            this.groupBox21.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // At (1083,433) with height 158 the group spans y 433 to 591. It starts 6 pixels under
            // groupBoxDriverContract, which ends at 275 + 152 = 427.
            this.groupBox21.Location = new System.Drawing.Point(1083, 433);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(341, 158);
            this.groupBox21.TabIndex = 507;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "Driver App Setup";
            //
            // btnCreateAndGetCreds
            //
            this.btnCreateAndGetCreds.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnCreateAndGetCreds.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCreateAndGetCreds.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // At (130,31) and 195 wide, the button ends at x 325, inside the group's 341-pixel
            // width.
            this.btnCreateAndGetCreds.Location = new System.Drawing.Point(130, 31);
            this.btnCreateAndGetCreds.Name = "btnCreateAndGetCreds";
            this.btnCreateAndGetCreds.Size = new System.Drawing.Size(195, 36);
            // TabIndex 446 is higher than txtAppPassword's 433, so Tab reaches the password box
            // before this button even though the button sits above it.
            this.btnCreateAndGetCreds.TabIndex = 446;
            this.btnCreateAndGetCreds.Text = "Click Here For App Setup";
            this.btnCreateAndGetCreds.UseVisualStyleBackColor = false;
            //
            // webBrowserGetCred
            //
            this.webBrowserGetCred.Location = new System.Drawing.Point(163, 54);
            // MinimumSize 20x20 stops the browser control from being sized smaller than 20 pixels
            // each way. Its recorded size of 164x44 is well above that.
            this.webBrowserGetCred.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserGetCred.Name = "webBrowserGetCred";
            this.webBrowserGetCred.Size = new System.Drawing.Size(164, 44);
            this.webBrowserGetCred.TabIndex = 448;
            // Starts hidden. While Visible is false it is not drawn and takes no input, so any
            // content it loads is never seen unless code shows it.
            this.webBrowserGetCred.Visible = false;
            //
            // webBrowserCreateCred
            //
            this.webBrowserCreateCred.Location = new System.Drawing.Point(2, 39);
            this.webBrowserCreateCred.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserCreateCred.Name = "webBrowserCreateCred";
            this.webBrowserCreateCred.Size = new System.Drawing.Size(164, 44);
            this.webBrowserCreateCred.TabIndex = 447;
            // Also hidden at start, like webBrowserGetCred. The two browser controls sit side by
            // side at x 2 and x 163 and overlap by one pixel.
            this.webBrowserCreateCred.Visible = false;
            //
            // txtAppPassword
            //
            this.txtAppPassword.BackColor = System.Drawing.Color.White;
            // No CharacterCasing is set, so the password keeps the letter case exactly as typed.
            this.txtAppPassword.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtAppPassword.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // At (129,103) the box sits on the same row as its caption label549 at (5,104). The
            // instruction label lies below it at y 134.
            this.txtAppPassword.Location = new System.Drawing.Point(129, 103);
            this.txtAppPassword.Name = "txtAppPassword";
            this.txtAppPassword.Size = new System.Drawing.Size(195, 23);
            this.txtAppPassword.TabIndex = 433;
            this.txtAppPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // lblDriverAppSetupInstructions
            //
            this.lblDriverAppSetupInstructions.AutoSize = true;
            this.lblDriverAppSetupInstructions.BackColor = System.Drawing.Color.LightGray;
            // Fixed3D draws a sunken border, unlike the flat single-line border of the other
            // captions in this group.
            this.lblDriverAppSetupInstructions.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDriverAppSetupInstructions.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDriverAppSetupInstructions.Location = new System.Drawing.Point(5, 134);
            this.lblDriverAppSetupInstructions.Name = "lblDriverAppSetupInstructions";
            this.lblDriverAppSetupInstructions.Size = new System.Drawing.Size(311, 18);
            this.lblDriverAppSetupInstructions.TabIndex = 445;
            this.lblDriverAppSetupInstructions.Text = "Double Click password to send a login info email message";
            //
            // label549
            //
            this.label549.AutoSize = true;
            this.label549.BackColor = System.Drawing.Color.LightGray;
            this.label549.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label549.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label549.Location = new System.Drawing.Point(5, 104);
            this.label549.Name = "label549";
            this.label549.Size = new System.Drawing.Size(119, 23);
            this.label549.TabIndex = 434;
            this.label549.Text = "App Password:";
            //
            // lblDriverApp
            //
            this.lblDriverApp.AutoSize = true;
            this.lblDriverApp.BackColor = System.Drawing.Color.LightGray;
            this.lblDriverApp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDriverApp.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDriverApp.Location = new System.Drawing.Point(5, 82);
            this.lblDriverApp.Name = "lblDriverApp";
            this.lblDriverApp.Size = new System.Drawing.Size(87, 20);
            this.lblDriverApp.TabIndex = 435;
            this.lblDriverApp.Text = "lblDriverApp";
            //
            // groupBoxDriverContract
            //
            this.groupBoxDriverContract.BackColor = System.Drawing.Color.Silver;
            // Six children: the send button, truck and trailer number boxes, their captions, and
            // an italic reminder caption at the bottom.
            this.groupBoxDriverContract.Controls.Add(this.txtDriverContractTrailerNumber);
            this.groupBoxDriverContract.Controls.Add(this.label567);
            this.groupBoxDriverContract.Controls.Add(this.btnDriverContractSend);
            this.groupBoxDriverContract.Controls.Add(this.txtDriverContractTruckNumber);
            this.groupBoxDriverContract.Controls.Add(this.label560);
            this.groupBoxDriverContract.Controls.Add(this.label565);
            this.groupBoxDriverContract.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // At (1083,275) with height 152 the group spans y 275 to 427. It starts 6 pixels under
            // groupBox8, which ends at 269.
            this.groupBoxDriverContract.Location = new System.Drawing.Point(1083, 275);
            this.groupBoxDriverContract.Name = "groupBoxDriverContract";
            this.groupBoxDriverContract.Size = new System.Drawing.Size(341, 152);
            this.groupBoxDriverContract.TabIndex = 506;
            this.groupBoxDriverContract.TabStop = false;
            this.groupBoxDriverContract.Text = "Driver Contract/Lease";
            // The contract group starts hidden, so its send button and number boxes cannot be used
            // until form code sets Visible to true.
            this.groupBoxDriverContract.Visible = false;
            //
            // txtDriverContractTrailerNumber
            //
            this.txtDriverContractTrailerNumber.BackColor = System.Drawing.Color.White;
            this.txtDriverContractTrailerNumber.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtDriverContractTrailerNumber.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.txtDriverContractTrailerNumber.Location = new System.Drawing.Point(130, 96);
            this.txtDriverContractTrailerNumber.Name = "txtDriverContractTrailerNumber";
            this.txtDriverContractTrailerNumber.Size = new System.Drawing.Size(195, 23);
            this.txtDriverContractTrailerNumber.TabIndex = 447;
            this.txtDriverContractTrailerNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label567
            //
            this.label567.AutoSize = true;
            this.label567.BackColor = System.Drawing.Color.LightGray;
            this.label567.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label567.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.label567.Location = new System.Drawing.Point(6, 100);
            this.label567.Name = "label567";
            this.label567.Size = new System.Drawing.Size(107, 20);
            this.label567.TabIndex = 448;
            this.label567.Text = "Trailer Number:";
            //
            // btnDriverContractSend
            //
            this.btnDriverContractSend.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnDriverContractSend.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDriverContractSend.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The send button is at the top of the group at y 28. The truck box follows at y 70
            // and the trailer box at y 96.
            this.btnDriverContractSend.Location = new System.Drawing.Point(130, 28);
            this.btnDriverContractSend.Name = "btnDriverContractSend";
            this.btnDriverContractSend.Size = new System.Drawing.Size(195, 36);
            this.btnDriverContractSend.TabIndex = 446;
            // Tab order in this group runs truck number 433, send 446, trailer number 447. Focus
            // therefore jumps up to the button between the two number boxes, although the button
            // sits above both.
            this.btnDriverContractSend.Text = "Click To Send Contract";
            this.btnDriverContractSend.UseVisualStyleBackColor = false;
            //
            // txtDriverContractTruckNumber
            //
            this.txtDriverContractTruckNumber.BackColor = System.Drawing.Color.White;
            this.txtDriverContractTruckNumber.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtDriverContractTruckNumber.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.txtDriverContractTruckNumber.Location = new System.Drawing.Point(130, 70);
            this.txtDriverContractTruckNumber.Name = "txtDriverContractTruckNumber";
            this.txtDriverContractTruckNumber.Size = new System.Drawing.Size(195, 23);
            // TabIndex 433 makes the truck number the first focus target in the contract group.
            this.txtDriverContractTruckNumber.TabIndex = 433;
            this.txtDriverContractTruckNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label560
            //
            this.label560.AutoSize = true;
            this.label560.BackColor = System.Drawing.Color.LightGray;
            this.label560.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label560.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label560.Location = new System.Drawing.Point(5, 128);
            this.label560.Name = "label560";
            this.label560.Size = new System.Drawing.Size(296, 18);
            this.label560.TabIndex = 445;
            // With mnemonics enabled, which is a label's default, "&&" is drawn as a single
            // ampersand, so the caption reads "Truck & Trailer". A single "&" would underline the
            // next letter instead.
            this.label560.Text = "Make sure to enter the correct Truck && Trailer Numbers";
            //
            // label565
            //
            this.label565.AutoSize = true;
            this.label565.BackColor = System.Drawing.Color.LightGray;
            this.label565.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label565.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.label565.Location = new System.Drawing.Point(6, 74);
            this.label565.Name = "label565";
            this.label565.Size = new System.Drawing.Size(102, 20);
            this.label565.TabIndex = 434;
            this.label565.Text = "Truck Number:";
            //
            // txtDriverDBA_Name
            //
            this.txtDriverDBA_Name.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDriverDBA_Name.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // At x 133 and 323 wide, the DBA box ends at 456. That matches groupBox12's right edge
            // (35 + 421) and the EIN box's right edge (360 + 96).
            this.txtDriverDBA_Name.Location = new System.Drawing.Point(133, 445);
            this.txtDriverDBA_Name.Name = "txtDriverDBA_Name";
            this.txtDriverDBA_Name.Size = new System.Drawing.Size(323, 23);
            // TabIndex 503 orders this box after controls with lower TabIndex values in the same
            // parent container.
            this.txtDriverDBA_Name.TabIndex = 503;
            //
            // label32
            //
            this.label32.AutoEllipsis = true;
            this.label32.AutoSize = true;
            this.label32.BackColor = System.Drawing.Color.LightGray;
            this.label32.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label32.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(34, 448);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(81, 20);
            this.label32.TabIndex = 504;
            this.label32.Text = "DBA Name:";
            //
            // groupBoxPayPlan
            //
            this.groupBoxPayPlan.BackColor = System.Drawing.Color.Silver;
            // Twelve children, laid out as three rows at y 33, 60 and 88. Each row has a caption
            // and box on the left half and a caption and box on the right half.
            this.groupBoxPayPlan.Controls.Add(this.txtDriverFreeEmptyMiles);
            this.groupBoxPayPlan.Controls.Add(this.label33);
            this.groupBoxPayPlan.Controls.Add(this.txtDriverEmptyRate);
            this.groupBoxPayPlan.Controls.Add(this.label34);
            this.groupBoxPayPlan.Controls.Add(this.txtDriverLoadedRate);
            this.groupBoxPayPlan.Controls.Add(this.label36);
            this.groupBoxPayPlan.Controls.Add(this.txtDriverDispatchPercent);
            this.groupBoxPayPlan.Controls.Add(this.label37);
            this.groupBoxPayPlan.Controls.Add(this.txtDriverPercent);
            this.groupBoxPayPlan.Controls.Add(this.cmbDriverPayPlan);
            this.groupBoxPayPlan.Controls.Add(this.label38);
            this.groupBoxPayPlan.Controls.Add(this.label39);
            this.groupBoxPayPlan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxPayPlan.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // At (1083,17) with height 125 the group spans y 17 to 142, the top of the right-hand
            // column of group boxes.
            this.groupBoxPayPlan.Location = new System.Drawing.Point(1083, 17);
            this.groupBoxPayPlan.Name = "groupBoxPayPlan";
            this.groupBoxPayPlan.Size = new System.Drawing.Size(341, 125);
            this.groupBoxPayPlan.TabIndex = 502;
            this.groupBoxPayPlan.TabStop = false;
            this.groupBoxPayPlan.Text = "Driver Pay Plan";
            //
            // txtDriverFreeEmptyMiles
            //
            this.txtDriverFreeEmptyMiles.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // At x 278 and 57 wide, the box ends at 335, six pixels inside the group's 341-pixel
            // width, in line with the loaded rate and pay percent boxes above it.
            this.txtDriverFreeEmptyMiles.Location = new System.Drawing.Point(278, 88);
            this.txtDriverFreeEmptyMiles.Name = "txtDriverFreeEmptyMiles";
            this.txtDriverFreeEmptyMiles.Size = new System.Drawing.Size(57, 23);
            this.txtDriverFreeEmptyMiles.TabIndex = 104;
            this.txtDriverFreeEmptyMiles.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label33
            //
            this.label33.AutoEllipsis = true;
            this.label33.AutoSize = true;
            this.label33.BackColor = System.Drawing.Color.LightGray;
            this.label33.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label33.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(156, 90);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(122, 20);
            this.label33.TabIndex = 103;
            this.label33.Text = "Free Empty Miles:";
            //
            // txtDriverEmptyRate
            //
            this.txtDriverEmptyRate.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDriverEmptyRate.Location = new System.Drawing.Point(93, 88);
            this.txtDriverEmptyRate.Name = "txtDriverEmptyRate";
            this.txtDriverEmptyRate.Size = new System.Drawing.Size(62, 23);
            this.txtDriverEmptyRate.TabIndex = 102;
            this.txtDriverEmptyRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label34
            //
            this.label34.AutoEllipsis = true;
            this.label34.AutoSize = true;
            this.label34.BackColor = System.Drawing.Color.LightGray;
            this.label34.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label34.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(6, 90);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(86, 20);
            this.label34.TabIndex = 101;
            this.label34.Text = "Empty Rate:";
            //
            // txtDriverLoadedRate
            //
            this.txtDriverLoadedRate.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDriverLoadedRate.Location = new System.Drawing.Point(278, 60);
            this.txtDriverLoadedRate.Name = "txtDriverLoadedRate";
            this.txtDriverLoadedRate.Size = new System.Drawing.Size(57, 23);
            this.txtDriverLoadedRate.TabIndex = 100;
            this.txtDriverLoadedRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label36
            //
            this.label36.AutoEllipsis = true;
            this.label36.AutoSize = true;
            this.label36.BackColor = System.Drawing.Color.LightGray;
            this.label36.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label36.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(186, 62);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(93, 20);
            this.label36.TabIndex = 99;
            this.label36.Text = "Loaded Rate:";
            //
            // txtDriverDispatchPercent
            //
            this.txtDriverDispatchPercent.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDriverDispatchPercent.Location = new System.Drawing.Point(93, 60);
            this.txtDriverDispatchPercent.Name = "txtDriverDispatchPercent";
            this.txtDriverDispatchPercent.Size = new System.Drawing.Size(62, 23);
            this.txtDriverDispatchPercent.TabIndex = 98;
            this.txtDriverDispatchPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label37
            //
            this.label37.AutoEllipsis = true;
            this.label37.AutoSize = true;
            this.label37.BackColor = System.Drawing.Color.LightGray;
            this.label37.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label37.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(6, 62);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(84, 20);
            this.label37.TabIndex = 97;
            this.label37.Text = "Dispatch %:";
            //
            // txtDriverPercent
            //
            this.txtDriverPercent.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDriverPercent.Location = new System.Drawing.Point(278, 33);
            this.txtDriverPercent.Name = "txtDriverPercent";
            this.txtDriverPercent.Size = new System.Drawing.Size(57, 23);
            this.txtDriverPercent.TabIndex = 96;
            this.txtDriverPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // cmbDriverPayPlan
            //
            this.cmbDriverPayPlan.FormattingEnabled = true;
            // "Percent" is index 0 and "Mileage" is index 1. These two items are added before Text
            // is set below, which lets that Text match an existing item.
            this.cmbDriverPayPlan.Items.AddRange(new object[] {
            "Percent",
            "Mileage"});
            this.cmbDriverPayPlan.Location = new System.Drawing.Point(93, 33);
            this.cmbDriverPayPlan.Name = "cmbDriverPayPlan";
            // The height of 25 comes from the group's inherited 10-point font, because this combo
            // box sets no Font. It is 2 pixels taller than the 23-pixel text boxes beside it.
            this.cmbDriverPayPlan.Size = new System.Drawing.Size(101, 25);
            // Tab order in the pay plan group runs pay plan 95, pay percent 96, dispatch percent
            // 98, loaded rate 100, empty rate 102, free empty miles 104. That is left then right
            // across each row before moving to the next row.
            this.cmbDriverPayPlan.TabIndex = 95;
            // Because "Percent" is already in Items, setting Text to it also selects item 0. No
            // DropDownStyle is set here, so the default editable style still lets a user type text
            // that matches neither item.
            this.cmbDriverPayPlan.Text = "Percent";
            //
            // label38
            //
            this.label38.AutoEllipsis = true;
            this.label38.AutoSize = true;
            this.label38.BackColor = System.Drawing.Color.LightGray;
            this.label38.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label38.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new System.Drawing.Point(225, 35);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(50, 20);
            this.label38.TabIndex = 94;
            this.label38.Text = "Pay %:";
            //
            // label39
            //
            this.label39.AutoEllipsis = true;
            this.label39.AutoSize = true;
            this.label39.BackColor = System.Drawing.Color.LightGray;
            this.label39.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label39.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(6, 35);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(68, 20);
            this.label39.TabIndex = 92;
            this.label39.Text = "Pay Plan:";
            //
            // groupBoxDriverStartLast
            //
            this.groupBoxDriverStartLast.BackColor = System.Drawing.SystemColors.ActiveCaption;
            // Four children: the start and last date boxes with their captions, one pair on each
            // half of a single row at y 25.
            this.groupBoxDriverStartLast.Controls.Add(this.mtxtDriverLast);
            this.groupBoxDriverStartLast.Controls.Add(this.label40);
            this.groupBoxDriverStartLast.Controls.Add(this.mtxtDriverStart);
            this.groupBoxDriverStartLast.Controls.Add(this.label41);
            this.groupBoxDriverStartLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxDriverStartLast.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.groupBoxDriverStartLast.Location = new System.Drawing.Point(47, 14);
            this.groupBoxDriverStartLast.Name = "groupBoxDriverStartLast";
            // At (47,14) with size 411x58 the group covers y 14 to 72, directly above the row
            // holding lblDriverActiveInActive and the driver number.
            this.groupBoxDriverStartLast.Size = new System.Drawing.Size(411, 58);
            this.groupBoxDriverStartLast.TabIndex = 501;
            this.groupBoxDriverStartLast.TabStop = false;
            this.groupBoxDriverStartLast.Text = "With Carrier From Start Date To Last Date";
            //
            // mtxtDriverLast
            //
            this.mtxtDriverLast.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // At x 309 and 96 wide, the last-date box ends at 405, six pixels inside the group's
            // 411-pixel width.
            this.mtxtDriverLast.Location = new System.Drawing.Point(309, 25);
            this.mtxtDriverLast.Mask = "00/00/0000";
            this.mtxtDriverLast.Name = "mtxtDriverLast";
            this.mtxtDriverLast.Size = new System.Drawing.Size(96, 23);
            this.mtxtDriverLast.TabIndex = 95;
            this.mtxtDriverLast.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Same eight-digit date mask and DateTime validation as every other date box, so an
            // impossible date fails the parse even when every slot is filled.
            this.mtxtDriverLast.ValidatingType = typeof(System.DateTime);
            // EnterLastDateControl_Enter runs each time focus moves into the last-date box,
            // whether by Tab from the start date or by a mouse click. It runs before the user can
            // type anything.
            this.mtxtDriverLast.Enter += new System.EventHandler(this.EnterLastDateControl_Enter);
            //
            // label40
            //
            this.label40.AutoEllipsis = true;
            this.label40.AutoSize = true;
            this.label40.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label40.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label40.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(229, 26);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(74, 20);
            this.label40.TabIndex = 94;
            this.label40.Text = "Last Date:";
            //
            // mtxtDriverStart
            //
            this.mtxtDriverStart.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // At x 88, the start date box is four pixels right of its caption label41, which spans
            // 4 to 82.
            this.mtxtDriverStart.Location = new System.Drawing.Point(88, 25);
            this.mtxtDriverStart.Mask = "00/00/0000";
            this.mtxtDriverStart.Name = "mtxtDriverStart";
            this.mtxtDriverStart.Size = new System.Drawing.Size(96, 23);
            this.mtxtDriverStart.TabIndex = 93;
            // TabIndex 93 comes before the last date's 95, so Tab moves from start date to last
            // date within the group.
            this.mtxtDriverStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtxtDriverStart.ValidatingType = typeof(System.DateTime);
            //
            // label41
            //
            this.label41.AutoEllipsis = true;
            this.label41.AutoSize = true;
            this.label41.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label41.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label41.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(4, 26);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(78, 20);
            this.label41.TabIndex = 92;
            this.label41.Text = "Start Date:";
            //
            // mtxtDriverEIN
            //
            this.mtxtDriverEIN.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.mtxtDriverEIN.Location = new System.Drawing.Point(360, 414);
            // "0" requires a digit and "-" is a literal, so an EIN takes nine digits in a
            // two-plus-seven layout. With the default text mask format, Text returns the dash
            // along with the digits.
            this.mtxtDriverEIN.Mask = "00-0000000";
            this.mtxtDriverEIN.Name = "mtxtDriverEIN";
            this.mtxtDriverEIN.Size = new System.Drawing.Size(96, 23);
            // TabIndex 500 follows the SSN box's 498, so Tab goes from SSN to EIN when both share
            // a parent.
            this.mtxtDriverEIN.TabIndex = 500;
            this.mtxtDriverEIN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label43
            //
            this.label43.AutoEllipsis = true;
            this.label43.AutoSize = true;
            this.label43.BackColor = System.Drawing.Color.LightGray;
            this.label43.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label43.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(279, 416);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(35, 20);
            this.label43.TabIndex = 499;
            this.label43.Text = "EIN:";
            //
            // mtxtDriverSSN
            //
            this.mtxtDriverSSN.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.mtxtDriverSSN.Location = new System.Drawing.Point(135, 414);
            // Three, two and four required digits make nine digits in total. The two dashes are
            // literals, so with the default text mask format, Text returns an 11-character string
            // including the dashes.
            this.mtxtDriverSSN.Mask = "000-00-0000";
            this.mtxtDriverSSN.Name = "mtxtDriverSSN";
            this.mtxtDriverSSN.Size = new System.Drawing.Size(96, 23);
            this.mtxtDriverSSN.TabIndex = 498;
            this.mtxtDriverSSN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label44
            //
            this.label44.AutoEllipsis = true;
            this.label44.AutoSize = true;
            this.label44.BackColor = System.Drawing.Color.LightGray;
            this.label44.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label44.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(35, 416);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(39, 20);
            this.label44.TabIndex = 497;
            this.label44.Text = "SSN:";
            //
            // txtDriverNumber
            //
            this.txtDriverNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // The 14-point heavy font matches label45 and lblDriverActiveInActive on the same row.
            // It gives the box a height of 29 instead of the 23 used by 10-point boxes.
            this.txtDriverNumber.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
            // At x 301 and 156 wide, the box ends at 457 on the row at y 83. label45, ending at
            // 138 + 144 = 282, sits to its left.
            this.txtDriverNumber.Location = new System.Drawing.Point(301, 83);
            this.txtDriverNumber.Name = "txtDriverNumber";
            this.txtDriverNumber.Size = new System.Drawing.Size(156, 29);
            // Upper casing capitalises any letters typed into the driver number, so a mixed-case
            // entry is stored in capitals.
            this.txtDriverNumber.TabIndex = 467;
            this.txtDriverNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label45
            //
            this.label45.AutoEllipsis = true;
            this.label45.AutoSize = true;
            this.label45.BackColor = System.Drawing.Color.LightGray;
            this.label45.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label45.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
            this.label45.Location = new System.Drawing.Point(138, 84);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(144, 26);
            this.label45.TabIndex = 496;
            this.label45.Text = "Driver Number:";
            //
            // mtxtDriverDOB
            //
            this.mtxtDriverDOB.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            // At (134,386) the date-of-birth box ends at 230. txtDriverAge at x 280 and
            // lblDriverAdultMinor at x 320 follow on the same row.
            this.mtxtDriverDOB.Location = new System.Drawing.Point(134, 386);
            this.mtxtDriverDOB.Mask = "00/00/0000";
            this.mtxtDriverDOB.Name = "mtxtDriverDOB";
            this.mtxtDriverDOB.Size = new System.Drawing.Size(96, 23);
            this.mtxtDriverDOB.TabIndex = 495;
            this.mtxtDriverDOB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // DateTime validation applies here as on the other date boxes, using the current
            // culture's day and month order, so 02/03/2000 is read as 3 February under a
            // month-first culture.
            this.mtxtDriverDOB.ValidatingType = typeof(System.DateTime);
            //
            // lblDriverAdultMinor
            //
            this.lblDriverAdultMinor.AutoEllipsis = true;
            this.lblDriverAdultMinor.AutoSize = true;
            this.lblDriverAdultMinor.BackColor = System.Drawing.Color.LightGray;
            this.lblDriverAdultMinor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDriverAdultMinor.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Placed at (320,388) on the date-of-birth row, two pixels lower than the 23-pixel
            // boxes to center its 20-pixel bordered text.
            this.lblDriverAdultMinor.Location = new System.Drawing.Point(320, 388);
            this.lblDriverAdultMinor.Name = "lblDriverAdultMinor";
            this.lblDriverAdultMinor.Size = new System.Drawing.Size(85, 20);
            this.lblDriverAdultMinor.TabIndex = 494;
            this.lblDriverAdultMinor.Text = "AdultMinor:";
            //
            // txtDriverAge
            //
            this.txtDriverAge.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Only the font and this position are set for the age box here. Its other properties
            // keep their defaults, so it can be edited and keeps letter case as typed.
            this.txtDriverAge.Location = new System.Drawing.Point(280, 386);
        }
		#endregion
	}
}
