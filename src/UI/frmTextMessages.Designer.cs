namespace ELNEBEX.UI
{
    partial class frmTextMessages
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTextMessages));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbTextMessagesFrom = new System.Windows.Forms.ComboBox();
            this.cmbTextMessagesTo = new System.Windows.Forms.ComboBox();
            this.cmbTextMessagesCC = new System.Windows.Forms.ComboBox();
            this.cmbTextMessagesTemplates = new System.Windows.Forms.ComboBox();
            this.txtTextMessagesSubject = new System.Windows.Forms.TextBox();
            this.richTextBoxTextMessagesMessage = new System.Windows.Forms.RichTextBox();
            this.btnTextMessagesSend = new System.Windows.Forms.Button();
            this.lblTextMessagesLetterCounter = new System.Windows.Forms.Label();
            this.btnTextMessagesClose = new System.Windows.Forms.Button();
            this.lblTextMessagesNotice = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbSendTextLoadNumber = new System.Windows.Forms.ComboBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.btnTextMessagesCall = new System.Windows.Forms.Button();
            this.checkBoxIncludeCarrierName = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeSafetyFooter = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeDispatchFooter = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.label1.Location = new System.Drawing.Point(41, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "From:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.label2.Location = new System.Drawing.Point(59, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 19);
            this.label2.TabIndex = 1;
            this.label2.Text = "To:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.label3.Location = new System.Drawing.Point(55, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 19);
            this.label3.TabIndex = 2;
            this.label3.Text = "CC:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.label4.Location = new System.Drawing.Point(29, 146);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 19);
            this.label4.TabIndex = 3;
            this.label4.Text = "Subject:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.label5.Location = new System.Drawing.Point(19, 200);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 19);
            this.label5.TabIndex = 4;
            this.label5.Text = "Message:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.label6.Location = new System.Drawing.Point(83, 175);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(133, 19);
            this.label6.TabIndex = 5;
            this.label6.Text = "Message Templates:";
            // 
            // cmbTextMessagesFrom
            // 
            this.cmbTextMessagesFrom.FormattingEnabled = true;
            this.cmbTextMessagesFrom.Location = new System.Drawing.Point(90, 24);
            this.cmbTextMessagesFrom.Name = "cmbTextMessagesFrom";
            this.cmbTextMessagesFrom.Size = new System.Drawing.Size(367, 25);
            this.cmbTextMessagesFrom.TabIndex = 6;
            // 
            // cmbTextMessagesTo
            // 
            this.cmbTextMessagesTo.FormattingEnabled = true;
            this.cmbTextMessagesTo.Location = new System.Drawing.Point(90, 55);
            this.cmbTextMessagesTo.Name = "cmbTextMessagesTo";
            this.cmbTextMessagesTo.Size = new System.Drawing.Size(367, 25);
            this.cmbTextMessagesTo.TabIndex = 7;
            this.cmbTextMessagesTo.SelectedIndexChanged += new System.EventHandler(this.cmbTextMessagesTo_SelectedIndexChanged);
            // 
            // cmbTextMessagesCC
            // 
            this.cmbTextMessagesCC.FormattingEnabled = true;
            this.cmbTextMessagesCC.Location = new System.Drawing.Point(90, 86);
            this.cmbTextMessagesCC.Name = "cmbTextMessagesCC";
            this.cmbTextMessagesCC.Size = new System.Drawing.Size(367, 25);
            this.cmbTextMessagesCC.TabIndex = 8;
            // 
            // cmbTextMessagesTemplates
            // 
            this.cmbTextMessagesTemplates.FormattingEnabled = true;
            this.cmbTextMessagesTemplates.Location = new System.Drawing.Point(214, 172);
            this.cmbTextMessagesTemplates.Name = "cmbTextMessagesTemplates";
            this.cmbTextMessagesTemplates.Size = new System.Drawing.Size(524, 25);
            this.cmbTextMessagesTemplates.TabIndex = 9;
            this.cmbTextMessagesTemplates.SelectedIndexChanged += new System.EventHandler(this.cmbTextMessagesTemplates_SelectedIndexChanged);
            this.cmbTextMessagesTemplates.Leave += new System.EventHandler(this.cmbTextMessagesTemplates_Leave);
            // 
            // txtTextMessagesSubject
            // 
            this.txtTextMessagesSubject.Location = new System.Drawing.Point(90, 143);
            this.txtTextMessagesSubject.Name = "txtTextMessagesSubject";
            this.txtTextMessagesSubject.Size = new System.Drawing.Size(367, 25);
            this.txtTextMessagesSubject.TabIndex = 10;
            // 
            // richTextBoxTextMessagesMessage
            // 
            this.richTextBoxTextMessagesMessage.Location = new System.Drawing.Point(90, 200);
            this.richTextBoxTextMessagesMessage.Name = "richTextBoxTextMessagesMessage";
            this.richTextBoxTextMessagesMessage.Size = new System.Drawing.Size(648, 84);
            this.richTextBoxTextMessagesMessage.TabIndex = 11;
            this.richTextBoxTextMessagesMessage.Text = "";
            this.richTextBoxTextMessagesMessage.TextChanged += new System.EventHandler(this.richTextBoxTextMessagesMessage_TextChanged);
            // 
            // btnTextMessagesSend
            // 
            this.btnTextMessagesSend.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.btnTextMessagesSend.Location = new System.Drawing.Point(663, 288);
            this.btnTextMessagesSend.Name = "btnTextMessagesSend";
            this.btnTextMessagesSend.Size = new System.Drawing.Size(75, 27);
            this.btnTextMessagesSend.TabIndex = 12;
            this.btnTextMessagesSend.Text = "Text";
            this.btnTextMessagesSend.UseVisualStyleBackColor = true;
            this.btnTextMessagesSend.Click += new System.EventHandler(this.btnTextMessagesSend_Click);
            // 
            // lblTextMessagesLetterCounter
            // 
            this.lblTextMessagesLetterCounter.AutoSize = true;
            this.lblTextMessagesLetterCounter.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Italic);
            this.lblTextMessagesLetterCounter.Location = new System.Drawing.Point(410, 293);
            this.lblTextMessagesLetterCounter.Name = "lblTextMessagesLetterCounter";
            this.lblTextMessagesLetterCounter.Size = new System.Drawing.Size(94, 19);
            this.lblTextMessagesLetterCounter.TabIndex = 13;
            this.lblTextMessagesLetterCounter.Text = "Letter Count: ";
            // 
            // btnTextMessagesClose
            // 
            this.btnTextMessagesClose.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.btnTextMessagesClose.Location = new System.Drawing.Point(663, 335);
            this.btnTextMessagesClose.Name = "btnTextMessagesClose";
            this.btnTextMessagesClose.Size = new System.Drawing.Size(75, 27);
            this.btnTextMessagesClose.TabIndex = 14;
            this.btnTextMessagesClose.Text = "Close";
            this.btnTextMessagesClose.UseVisualStyleBackColor = true;
            this.btnTextMessagesClose.Click += new System.EventHandler(this.btnTextMessagesClose_Click);
            // 
            // lblTextMessagesNotice
            // 
            this.lblTextMessagesNotice.AutoSize = true;
            this.lblTextMessagesNotice.Font = new System.Drawing.Font("Segoe UI Black", 20F);
            this.lblTextMessagesNotice.Location = new System.Drawing.Point(498, 24);
            this.lblTextMessagesNotice.Name = "lblTextMessagesNotice";
            this.lblTextMessagesNotice.Size = new System.Drawing.Size(198, 37);
            this.lblTextMessagesNotice.TabIndex = 15;
            this.lblTextMessagesNotice.Text = "Message Sent";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.label7.Location = new System.Drawing.Point(35, 119);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 19);
            this.label7.TabIndex = 2;
            this.label7.Text = "Load#:";
            // 
            // cmbSendTextLoadNumber
            // 
            this.cmbSendTextLoadNumber.FormattingEnabled = true;
            this.cmbSendTextLoadNumber.Location = new System.Drawing.Point(90, 116);
            this.cmbSendTextLoadNumber.Name = "cmbSendTextLoadNumber";
            this.cmbSendTextLoadNumber.Size = new System.Drawing.Size(367, 25);
            this.cmbSendTextLoadNumber.TabIndex = 8;
            this.cmbSendTextLoadNumber.SelectedIndexChanged += new System.EventHandler(this.cmbSendTextLoadNumber_SelectedIndexChanged);
            this.cmbSendTextLoadNumber.Leave += new System.EventHandler(this.cmbSendTextLoadNumber_Leave);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(493, 339);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(142, 23);
            this.checkBox1.TabIndex = 16;
            this.checkBox1.Text = "Send To All Drivers";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(45, 339);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(170, 23);
            this.checkBox2.TabIndex = 17;
            this.checkBox2.Text = "Send To All Dispatchers";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.Visible = false;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(222, 339);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(265, 23);
            this.checkBox3.TabIndex = 18;
            this.checkBox3.Text = "Send To All Drivers And All Dispatchers";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.Visible = false;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(493, 89);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(141, 23);
            this.radioButton1.TabIndex = 19;
            this.radioButton1.Text = "Send To All Drivers";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(493, 115);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(169, 23);
            this.radioButton2.TabIndex = 20;
            this.radioButton2.Text = "Send To All Dispatchers";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(493, 143);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(245, 23);
            this.radioButton3.TabIndex = 21;
            this.radioButton3.Text = "Send To All Drivers And Dispatchers";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Checked = true;
            this.radioButton4.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.radioButton4.Location = new System.Drawing.Point(493, 64);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(161, 23);
            this.radioButton4.TabIndex = 22;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "Send To One Person";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // btnTextMessagesCall
            // 
            this.btnTextMessagesCall.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.btnTextMessagesCall.Location = new System.Drawing.Point(579, 288);
            this.btnTextMessagesCall.Name = "btnTextMessagesCall";
            this.btnTextMessagesCall.Size = new System.Drawing.Size(75, 27);
            this.btnTextMessagesCall.TabIndex = 12;
            this.btnTextMessagesCall.Text = "Call";
            this.btnTextMessagesCall.UseVisualStyleBackColor = true;
            this.btnTextMessagesCall.Click += new System.EventHandler(this.btnTextMessagesCall_Click);
            // 
            // checkBoxIncludeCarrierName
            // 
            this.checkBoxIncludeCarrierName.AutoSize = true;
            this.checkBoxIncludeCarrierName.Checked = true;
            this.checkBoxIncludeCarrierName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludeCarrierName.Location = new System.Drawing.Point(90, 291);
            this.checkBoxIncludeCarrierName.Name = "checkBoxIncludeCarrierName";
            this.checkBoxIncludeCarrierName.Size = new System.Drawing.Size(157, 23);
            this.checkBoxIncludeCarrierName.TabIndex = 23;
            this.checkBoxIncludeCarrierName.Text = "Include Carrier Name";
            this.checkBoxIncludeCarrierName.UseVisualStyleBackColor = true;
            this.checkBoxIncludeCarrierName.Visible = false;
            // 
            // checkBoxIncludeSafetyFooter
            // 
            this.checkBoxIncludeSafetyFooter.AutoSize = true;
            this.checkBoxIncludeSafetyFooter.Checked = true;
            this.checkBoxIncludeSafetyFooter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludeSafetyFooter.Location = new System.Drawing.Point(90, 314);
            this.checkBoxIncludeSafetyFooter.Name = "checkBoxIncludeSafetyFooter";
            this.checkBoxIncludeSafetyFooter.Size = new System.Drawing.Size(157, 23);
            this.checkBoxIncludeSafetyFooter.TabIndex = 24;
            this.checkBoxIncludeSafetyFooter.Text = "Include Safety Footer";
            this.checkBoxIncludeSafetyFooter.UseVisualStyleBackColor = true;
            // 
            // checkBoxIncludeDispatchFooter
            // 
            this.checkBoxIncludeDispatchFooter.AutoSize = true;
            this.checkBoxIncludeDispatchFooter.Location = new System.Drawing.Point(253, 314);
            this.checkBoxIncludeDispatchFooter.Name = "checkBoxIncludeDispatchFooter";
            this.checkBoxIncludeDispatchFooter.Size = new System.Drawing.Size(173, 23);
            this.checkBoxIncludeDispatchFooter.TabIndex = 24;
            this.checkBoxIncludeDispatchFooter.Text = "Include Dispatch Footer";
            this.checkBoxIncludeDispatchFooter.UseVisualStyleBackColor = true;
            // 
            // frmTextMessages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 372);
            this.Controls.Add(this.checkBoxIncludeDispatchFooter);
            this.Controls.Add(this.checkBoxIncludeSafetyFooter);
            this.Controls.Add(this.checkBoxIncludeCarrierName);
            this.Controls.Add(this.radioButton4);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.lblTextMessagesNotice);
            this.Controls.Add(this.btnTextMessagesClose);
            this.Controls.Add(this.lblTextMessagesLetterCounter);
            this.Controls.Add(this.btnTextMessagesCall);
            this.Controls.Add(this.btnTextMessagesSend);
            this.Controls.Add(this.richTextBoxTextMessagesMessage);
            this.Controls.Add(this.txtTextMessagesSubject);
            this.Controls.Add(this.cmbTextMessagesTemplates);
            this.Controls.Add(this.cmbSendTextLoadNumber);
            this.Controls.Add(this.cmbTextMessagesCC);
            this.Controls.Add(this.cmbTextMessagesTo);
            this.Controls.Add(this.cmbTextMessagesFrom);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmTextMessages";
            this.Text = "ELNEBEX  -  Text Messages";
            this.Load += new System.EventHandler(this.frmTextMessages_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbTextMessagesFrom;
        private System.Windows.Forms.ComboBox cmbTextMessagesTo;
        private System.Windows.Forms.ComboBox cmbTextMessagesCC;
        private System.Windows.Forms.ComboBox cmbTextMessagesTemplates;
        private System.Windows.Forms.TextBox txtTextMessagesSubject;
        private System.Windows.Forms.RichTextBox richTextBoxTextMessagesMessage;
        private System.Windows.Forms.Button btnTextMessagesSend;
        private System.Windows.Forms.Label lblTextMessagesLetterCounter;
        private System.Windows.Forms.Button btnTextMessagesClose;
        private System.Windows.Forms.Label lblTextMessagesNotice;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbSendTextLoadNumber;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.Button btnTextMessagesCall;
        private System.Windows.Forms.CheckBox checkBoxIncludeCarrierName;
        private System.Windows.Forms.CheckBox checkBoxIncludeSafetyFooter;
        private System.Windows.Forms.CheckBox checkBoxIncludeDispatchFooter;
    }
}
