namespace ELNEBEX.UI
{
    partial class frmEmail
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmail));
            this.panelEmailAndText = new System.Windows.Forms.Panel();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl3 = new System.Windows.Forms.TabControl();
            this.tpgSendEmail = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSentViaOutlook = new System.Windows.Forms.Label();
            this.btnSetupEmail = new System.Windows.Forms.Button();
            this.cmbSendEmailFrom = new System.Windows.Forms.ComboBox();
            this.lblSendEmailSent = new System.Windows.Forms.Label();
            this.cbxUseGmail = new System.Windows.Forms.CheckBox();
            this.btnSendEmailExit = new System.Windows.Forms.Button();
            this.cbkUseOutlook = new System.Windows.Forms.CheckBox();
            this.btnSendEmailSendEmail = new System.Windows.Forms.Button();
            this.lbvSendEmailAttachments = new System.Windows.Forms.ListView();
            this.FilePath = new System.Windows.Forms.ColumnHeader();
            this.FileName = new System.Windows.Forms.ColumnHeader();
            this.rtxtSendEmailSignature = new System.Windows.Forms.RichTextBox();
            this.rtxtSendEmailMessage = new System.Windows.Forms.RichTextBox();
            this.rtxtSendEmailSubject = new System.Windows.Forms.RichTextBox();
            this.rtxtSendEmailBCC = new System.Windows.Forms.RichTextBox();
            this.rtxtSendEmailCC = new System.Windows.Forms.RichTextBox();
            this.rtxtSendEmailTo = new System.Windows.Forms.RichTextBox();
            this.rtxtSendEmailFrom = new System.Windows.Forms.RichTextBox();
            this.lblSendEmailAttachmentSize = new System.Windows.Forms.Label();
            this.lblSendEmailAttachmentsAdd = new System.Windows.Forms.Label();
            this.label403 = new System.Windows.Forms.Label();
            this.label402 = new System.Windows.Forms.Label();
            this.label401 = new System.Windows.Forms.Label();
            this.label400 = new System.Windows.Forms.Label();
            this.label399 = new System.Windows.Forms.Label();
            this.label398 = new System.Windows.Forms.Label();
            this.label397 = new System.Windows.Forms.Label();
            this.tpgSendText = new System.Windows.Forms.TabPage();
            this.lblSentViaOutlookText = new System.Windows.Forms.Label();
            this.btnTextSetup = new System.Windows.Forms.Button();
            this.lblSendTextSent = new System.Windows.Forms.Label();
            this.btnSendTextSaveProvider = new System.Windows.Forms.Button();
            this.label411 = new System.Windows.Forms.Label();
            this.lblSendTextNotice = new System.Windows.Forms.Label();
            this.cmbSendTextSelectProvider = new System.Windows.Forms.ComboBox();
            this.cmbSendTextLoadNumber = new System.Windows.Forms.ComboBox();
            this.cmbSendTextSelectMessage = new System.Windows.Forms.ComboBox();
            this.cmbSendTextTo = new System.Windows.Forms.ComboBox();
            this.cmbSendTextFrom = new System.Windows.Forms.ComboBox();
            this.btnSendTextExit = new System.Windows.Forms.Button();
            this.btnSendTextUpdateProvider = new System.Windows.Forms.Button();
            this.btnSendTextSendText = new System.Windows.Forms.Button();
            this.rtxtSendTextMessage = new System.Windows.Forms.RichTextBox();
            this.rtxtSendTextSendersProviderEmail = new System.Windows.Forms.RichTextBox();
            this.rtxtSendTextSubject = new System.Windows.Forms.RichTextBox();
            this.richTextBox4 = new System.Windows.Forms.RichTextBox();
            this.richTextBox5 = new System.Windows.Forms.RichTextBox();
            this.richTextBox6 = new System.Windows.Forms.RichTextBox();
            this.label412 = new System.Windows.Forms.Label();
            this.label404 = new System.Windows.Forms.Label();
            this.label405 = new System.Windows.Forms.Label();
            this.label406 = new System.Windows.Forms.Label();
            this.label407 = new System.Windows.Forms.Label();
            this.label408 = new System.Windows.Forms.Label();
            this.label409 = new System.Windows.Forms.Label();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.richTextBox7 = new System.Windows.Forms.RichTextBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.lbxSendEmailAttachments = new System.Windows.Forms.ListBox();
            this.rbtnUseGmail = new System.Windows.Forms.RadioButton();
            this.rbtnUseOutlook = new System.Windows.Forms.RadioButton();
            this.cbxSendEmailViewMessageBefore = new System.Windows.Forms.CheckBox();
            this.timerEmailText = new System.Windows.Forms.Timer(this.components);
            this.lblEmailAndTextNotice = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxEmailAllDrivers = new System.Windows.Forms.CheckBox();
            this.dataGridViewAttachments = new System.Windows.Forms.DataGridView();
            this.sfDataGridViewAttachments = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            this.panelEmailAndText.SuspendLayout();
            this.tabControl3.SuspendLayout();
            this.tpgSendEmail.SuspendLayout();
            this.tpgSendText.SuspendLayout();
            this.tabPage10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAttachments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGridViewAttachments)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEmailAndText
            // 
            this.panelEmailAndText.Controls.Add(this.dateTimePicker2);
            this.panelEmailAndText.Controls.Add(this.label1);
            this.panelEmailAndText.Controls.Add(this.tabControl3);
            this.panelEmailAndText.Controls.Add(this.dateTimePicker1);
            this.panelEmailAndText.Controls.Add(this.label3);
            this.panelEmailAndText.Controls.Add(this.lbxSendEmailAttachments);
            this.panelEmailAndText.Location = new System.Drawing.Point(12, 27);
            this.panelEmailAndText.Name = "panelEmailAndText";
            this.panelEmailAndText.Size = new System.Drawing.Size(645, 617);
            this.panelEmailAndText.TabIndex = 453;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "hh:mm tt";
            this.dateTimePicker2.Enabled = false;
            this.dateTimePicker2.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Bold);
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new System.Drawing.Point(548, 7);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(85, 25);
            this.dateTimePicker2.TabIndex = 455;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(223, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 27);
            this.label1.TabIndex = 208;
            this.label1.Text = "Emailing...";
            this.label1.Visible = false;
            // 
            // tabControl3
            // 
            this.tabControl3.Controls.Add(this.tpgSendEmail);
            this.tabControl3.Controls.Add(this.tpgSendText);
            this.tabControl3.Controls.Add(this.tabPage10);
            this.tabControl3.Location = new System.Drawing.Point(10, 38);
            this.tabControl3.Name = "tabControl3";
            this.tabControl3.SelectedIndex = 0;
            this.tabControl3.Size = new System.Drawing.Size(623, 571);
            this.tabControl3.TabIndex = 0;
            // 
            // tpgSendEmail
            // 
            this.tpgSendEmail.AllowDrop = true;
            this.tpgSendEmail.Controls.Add(this.sfDataGridViewAttachments);
            this.tpgSendEmail.Controls.Add(this.dataGridViewAttachments);
            this.tpgSendEmail.Controls.Add(this.label2);
            this.tpgSendEmail.Controls.Add(this.lblSentViaOutlook);
            this.tpgSendEmail.Controls.Add(this.btnSetupEmail);
            this.tpgSendEmail.Controls.Add(this.cmbSendEmailFrom);
            this.tpgSendEmail.Controls.Add(this.lblSendEmailSent);
            this.tpgSendEmail.Controls.Add(this.cbxUseGmail);
            this.tpgSendEmail.Controls.Add(this.btnSendEmailExit);
            this.tpgSendEmail.Controls.Add(this.cbkUseOutlook);
            this.tpgSendEmail.Controls.Add(this.btnSendEmailSendEmail);
            this.tpgSendEmail.Controls.Add(this.lbvSendEmailAttachments);
            this.tpgSendEmail.Controls.Add(this.rtxtSendEmailSignature);
            this.tpgSendEmail.Controls.Add(this.rtxtSendEmailMessage);
            this.tpgSendEmail.Controls.Add(this.rtxtSendEmailSubject);
            this.tpgSendEmail.Controls.Add(this.rtxtSendEmailBCC);
            this.tpgSendEmail.Controls.Add(this.rtxtSendEmailCC);
            this.tpgSendEmail.Controls.Add(this.rtxtSendEmailTo);
            this.tpgSendEmail.Controls.Add(this.rtxtSendEmailFrom);
            this.tpgSendEmail.Controls.Add(this.lblSendEmailAttachmentSize);
            this.tpgSendEmail.Controls.Add(this.lblSendEmailAttachmentsAdd);
            this.tpgSendEmail.Controls.Add(this.label403);
            this.tpgSendEmail.Controls.Add(this.label402);
            this.tpgSendEmail.Controls.Add(this.label401);
            this.tpgSendEmail.Controls.Add(this.label400);
            this.tpgSendEmail.Controls.Add(this.label399);
            this.tpgSendEmail.Controls.Add(this.label398);
            this.tpgSendEmail.Controls.Add(this.label397);
            this.tpgSendEmail.Location = new System.Drawing.Point(4, 22);
            this.tpgSendEmail.Name = "tpgSendEmail";
            this.tpgSendEmail.Padding = new System.Windows.Forms.Padding(3);
            this.tpgSendEmail.Size = new System.Drawing.Size(615, 545);
            this.tpgSendEmail.TabIndex = 0;
            this.tpgSendEmail.Text = "Send Email";
            this.tpgSendEmail.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(18, 474);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 15);
            this.label2.TabIndex = 211;
            this.label2.Text = "Add File:";
            this.label2.Click += new System.EventHandler(this.emailAddAttachment_Click);
            // 
            // lblSentViaOutlook
            // 
            this.lblSentViaOutlook.BackColor = System.Drawing.Color.Orange;
            this.lblSentViaOutlook.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
            this.lblSentViaOutlook.Location = new System.Drawing.Point(120, 201);
            this.lblSentViaOutlook.MaximumSize = new System.Drawing.Size(448, 42);
            this.lblSentViaOutlook.MinimumSize = new System.Drawing.Size(448, 42);
            this.lblSentViaOutlook.Name = "lblSentViaOutlook";
            this.lblSentViaOutlook.Size = new System.Drawing.Size(448, 42);
            this.lblSentViaOutlook.TabIndex = 210;
            this.lblSentViaOutlook.Text = "Message sent to Outlook.\r\nPlease make sure that the process is complete on Outlook";
            this.lblSentViaOutlook.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSentViaOutlook.Visible = false;
            // 
            // btnSetupEmail
            // 
            this.btnSetupEmail.BackColor = System.Drawing.Color.LightGreen;
            this.btnSetupEmail.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetupEmail.Location = new System.Drawing.Point(8, 515);
            this.btnSetupEmail.Name = "btnSetupEmail";
            this.btnSetupEmail.Size = new System.Drawing.Size(93, 27);
            this.btnSetupEmail.TabIndex = 209;
            this.btnSetupEmail.Text = "Setup Email";
            this.btnSetupEmail.UseVisualStyleBackColor = false;
            this.btnSetupEmail.Visible = false;
            this.btnSetupEmail.Click += new System.EventHandler(this.btnSetupEmail_Click);
            // 
            // cmbSendEmailFrom
            // 
            this.cmbSendEmailFrom.BackColor = System.Drawing.SystemColors.Info;
            this.cmbSendEmailFrom.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbSendEmailFrom.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSendEmailFrom.FormattingEnabled = true;
            this.cmbSendEmailFrom.Location = new System.Drawing.Point(103, 28);
            this.cmbSendEmailFrom.Name = "cmbSendEmailFrom";
            this.cmbSendEmailFrom.Size = new System.Drawing.Size(486, 21);
            this.cmbSendEmailFrom.TabIndex = 186;
            // 
            // lblSendEmailSent
            // 
            this.lblSendEmailSent.AutoSize = true;
            this.lblSendEmailSent.BackColor = System.Drawing.Color.Orange;
            this.lblSendEmailSent.Font = new System.Drawing.Font("Calibri", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSendEmailSent.Location = new System.Drawing.Point(148, 512);
            this.lblSendEmailSent.Name = "lblSendEmailSent";
            this.lblSendEmailSent.Size = new System.Drawing.Size(74, 27);
            this.lblSendEmailSent.TabIndex = 208;
            this.lblSendEmailSent.Text = "Sent!!!";
            this.lblSendEmailSent.Visible = false;
            // 
            // cbxUseGmail
            // 
            this.cbxUseGmail.AutoSize = true;
            this.cbxUseGmail.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxUseGmail.Location = new System.Drawing.Point(15, 220);
            this.cbxUseGmail.Name = "cbxUseGmail";
            this.cbxUseGmail.Size = new System.Drawing.Size(72, 17);
            this.cbxUseGmail.TabIndex = 187;
            this.cbxUseGmail.Text = "Use gmail";
            this.cbxUseGmail.UseVisualStyleBackColor = true;
            this.cbxUseGmail.Visible = false;
            // 
            // btnSendEmailExit
            // 
            this.btnSendEmailExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendEmailExit.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnSendEmailExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSendEmailExit.ForeColor = System.Drawing.Color.White;
            this.btnSendEmailExit.Location = new System.Drawing.Point(535, 515);
            this.btnSendEmailExit.Name = "btnSendEmailExit";
            this.btnSendEmailExit.Size = new System.Drawing.Size(54, 23);
            this.btnSendEmailExit.TabIndex = 190;
            this.btnSendEmailExit.Text = "Exit";
            this.btnSendEmailExit.UseVisualStyleBackColor = false;
            this.btnSendEmailExit.Click += new System.EventHandler(this.btnSendEmailExit_Click);
            // 
            // cbkUseOutlook
            // 
            this.cbkUseOutlook.AutoSize = true;
            this.cbkUseOutlook.Checked = true;
            this.cbkUseOutlook.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbkUseOutlook.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbkUseOutlook.Location = new System.Drawing.Point(15, 197);
            this.cbkUseOutlook.Name = "cbkUseOutlook";
            this.cbkUseOutlook.Size = new System.Drawing.Size(83, 17);
            this.cbkUseOutlook.TabIndex = 186;
            this.cbkUseOutlook.Text = "Use Outlook";
            this.cbkUseOutlook.UseVisualStyleBackColor = true;
            this.cbkUseOutlook.Visible = false;
            // 
            // btnSendEmailSendEmail
            // 
            this.btnSendEmailSendEmail.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSendEmailSendEmail.Location = new System.Drawing.Point(393, 515);
            this.btnSendEmailSendEmail.Name = "btnSendEmailSendEmail";
            this.btnSendEmailSendEmail.Size = new System.Drawing.Size(111, 27);
            this.btnSendEmailSendEmail.TabIndex = 189;
            this.btnSendEmailSendEmail.Text = "Send Email";
            this.btnSendEmailSendEmail.UseVisualStyleBackColor = true;
            this.btnSendEmailSendEmail.Click += new System.EventHandler(this.btnSendEmailSendEmail_Click);
            // 
            // lbvSendEmailAttachments
            // 
            this.lbvSendEmailAttachments.AllowDrop = true;
            this.lbvSendEmailAttachments.BackColor = System.Drawing.SystemColors.Info;
            this.lbvSendEmailAttachments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FilePath,
            this.FileName});
            this.lbvSendEmailAttachments.FullRowSelect = true;
            this.lbvSendEmailAttachments.GridLines = true;
            this.lbvSendEmailAttachments.HideSelection = false;
            this.lbvSendEmailAttachments.Location = new System.Drawing.Point(102, 426);
            this.lbvSendEmailAttachments.Name = "lbvSendEmailAttachments";
            this.lbvSendEmailAttachments.Size = new System.Drawing.Size(487, 82);
            this.lbvSendEmailAttachments.TabIndex = 1;
            this.toolTip1.SetToolTip(this.lbvSendEmailAttachments, "Remove attachment by Double Clicking the attachment\r\n\r\nView attachment by Clicking the attachment");
            this.lbvSendEmailAttachments.UseCompatibleStateImageBehavior = false;
            this.lbvSendEmailAttachments.View = System.Windows.Forms.View.List;
            // 
            // FilePath
            // 
            this.FilePath.Width = 0;
            // 
            // FileName
            // 
            this.FileName.Width = 250;
            // 
            // rtxtSendEmailSignature
            // 
            this.rtxtSendEmailSignature.Location = new System.Drawing.Point(102, 350);
            this.rtxtSendEmailSignature.Name = "rtxtSendEmailSignature";
            this.rtxtSendEmailSignature.Size = new System.Drawing.Size(486, 75);
            this.rtxtSendEmailSignature.TabIndex = 188;
            this.rtxtSendEmailSignature.Text = "Jane Sample\n555-010-0100 Tel\n555-010-0199 Fax\nwww.fleet-portal.example\nDelivering employee level support to the self-employed!\n\n";
            // 
            // rtxtSendEmailMessage
            // 
            this.rtxtSendEmailMessage.BackColor = System.Drawing.SystemColors.Info;
            this.rtxtSendEmailMessage.Font = new System.Drawing.Font("Calibri", 9F);
            this.rtxtSendEmailMessage.Location = new System.Drawing.Point(102, 154);
            this.rtxtSendEmailMessage.Name = "rtxtSendEmailMessage";
            this.rtxtSendEmailMessage.Size = new System.Drawing.Size(486, 194);
            this.rtxtSendEmailMessage.TabIndex = 188;
            this.rtxtSendEmailMessage.Text = "";
            // 
            // rtxtSendEmailSubject
            // 
            this.rtxtSendEmailSubject.BackColor = System.Drawing.SystemColors.Info;
            this.rtxtSendEmailSubject.Location = new System.Drawing.Point(102, 127);
            this.rtxtSendEmailSubject.Name = "rtxtSendEmailSubject";
            this.rtxtSendEmailSubject.Size = new System.Drawing.Size(486, 24);
            this.rtxtSendEmailSubject.TabIndex = 188;
            this.rtxtSendEmailSubject.Text = "";
            // 
            // rtxtSendEmailBCC
            // 
            this.rtxtSendEmailBCC.Location = new System.Drawing.Point(102, 102);
            this.rtxtSendEmailBCC.Name = "rtxtSendEmailBCC";
            this.rtxtSendEmailBCC.Size = new System.Drawing.Size(486, 24);
            this.rtxtSendEmailBCC.TabIndex = 188;
            this.rtxtSendEmailBCC.Text = "";
            // 
            // rtxtSendEmailCC
            // 
            this.rtxtSendEmailCC.Location = new System.Drawing.Point(102, 76);
            this.rtxtSendEmailCC.Name = "rtxtSendEmailCC";
            this.rtxtSendEmailCC.Size = new System.Drawing.Size(486, 24);
            this.rtxtSendEmailCC.TabIndex = 188;
            this.rtxtSendEmailCC.Text = "";
            // 
            // rtxtSendEmailTo
            // 
            this.rtxtSendEmailTo.BackColor = System.Drawing.Color.Orange;
            this.rtxtSendEmailTo.Location = new System.Drawing.Point(102, 52);
            this.rtxtSendEmailTo.Name = "rtxtSendEmailTo";
            this.rtxtSendEmailTo.Size = new System.Drawing.Size(486, 24);
            this.rtxtSendEmailTo.TabIndex = 187;
            this.rtxtSendEmailTo.Text = "";
            // 
            // rtxtSendEmailFrom
            // 
            this.rtxtSendEmailFrom.BackColor = System.Drawing.SystemColors.Info;
            this.rtxtSendEmailFrom.Location = new System.Drawing.Point(295, 28);
            this.rtxtSendEmailFrom.Name = "rtxtSendEmailFrom";
            this.rtxtSendEmailFrom.Size = new System.Drawing.Size(313, 24);
            this.rtxtSendEmailFrom.TabIndex = 186;
            this.rtxtSendEmailFrom.Text = "";
            this.rtxtSendEmailFrom.Visible = false;
            // 
            // lblSendEmailAttachmentSize
            // 
            this.lblSendEmailAttachmentSize.AutoSize = true;
            this.lblSendEmailAttachmentSize.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSendEmailAttachmentSize.Location = new System.Drawing.Point(24, 452);
            this.lblSendEmailAttachmentSize.Name = "lblSendEmailAttachmentSize";
            this.lblSendEmailAttachmentSize.Size = new System.Drawing.Size(31, 13);
            this.lblSendEmailAttachmentSize.TabIndex = 0;
            this.lblSendEmailAttachmentSize.Text = "0 MB";
            // 
            // lblSendEmailAttachmentsAdd
            // 
            this.lblSendEmailAttachmentsAdd.AutoSize = true;
            this.lblSendEmailAttachmentsAdd.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSendEmailAttachmentsAdd.Location = new System.Drawing.Point(18, 429);
            this.lblSendEmailAttachmentsAdd.Name = "lblSendEmailAttachmentsAdd";
            this.lblSendEmailAttachmentsAdd.Size = new System.Drawing.Size(81, 15);
            this.lblSendEmailAttachmentsAdd.TabIndex = 0;
            this.lblSendEmailAttachmentsAdd.Text = "Attachments:";
            // 
            // label403
            // 
            this.label403.AutoSize = true;
            this.label403.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label403.Location = new System.Drawing.Point(36, 353);
            this.label403.Name = "label403";
            this.label403.Size = new System.Drawing.Size(63, 15);
            this.label403.TabIndex = 0;
            this.label403.Text = "Signature:";
            // 
            // label402
            // 
            this.label402.AutoSize = true;
            this.label402.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label402.Location = new System.Drawing.Point(41, 157);
            this.label402.Name = "label402";
            this.label402.Size = new System.Drawing.Size(58, 15);
            this.label402.TabIndex = 0;
            this.label402.Text = "Message:";
            // 
            // label401
            // 
            this.label401.AutoSize = true;
            this.label401.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label401.Location = new System.Drawing.Point(48, 130);
            this.label401.Name = "label401";
            this.label401.Size = new System.Drawing.Size(51, 15);
            this.label401.TabIndex = 0;
            this.label401.Text = "Subject:";
            // 
            // label400
            // 
            this.label400.AutoSize = true;
            this.label400.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label400.Location = new System.Drawing.Point(67, 107);
            this.label400.Name = "label400";
            this.label400.Size = new System.Drawing.Size(32, 15);
            this.label400.TabIndex = 0;
            this.label400.Text = "BCC:";
            // 
            // label399
            // 
            this.label399.AutoSize = true;
            this.label399.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label399.Location = new System.Drawing.Point(74, 81);
            this.label399.Name = "label399";
            this.label399.Size = new System.Drawing.Size(25, 15);
            this.label399.TabIndex = 0;
            this.label399.Text = "CC:";
            // 
            // label398
            // 
            this.label398.AutoSize = true;
            this.label398.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label398.Location = new System.Drawing.Point(76, 57);
            this.label398.Name = "label398";
            this.label398.Size = new System.Drawing.Size(23, 15);
            this.label398.TabIndex = 0;
            this.label398.Text = "To:";
            // 
            // label397
            // 
            this.label397.AutoSize = true;
            this.label397.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label397.Location = new System.Drawing.Point(59, 31);
            this.label397.Name = "label397";
            this.label397.Size = new System.Drawing.Size(40, 15);
            this.label397.TabIndex = 0;
            this.label397.Text = "From:";
            // 
            // tpgSendText
            // 
            this.tpgSendText.Controls.Add(this.lblSentViaOutlookText);
            this.tpgSendText.Controls.Add(this.btnTextSetup);
            this.tpgSendText.Controls.Add(this.lblSendTextSent);
            this.tpgSendText.Controls.Add(this.btnSendTextSaveProvider);
            this.tpgSendText.Controls.Add(this.label411);
            this.tpgSendText.Controls.Add(this.lblSendTextNotice);
            this.tpgSendText.Controls.Add(this.cmbSendTextSelectProvider);
            this.tpgSendText.Controls.Add(this.cmbSendTextLoadNumber);
            this.tpgSendText.Controls.Add(this.cmbSendTextSelectMessage);
            this.tpgSendText.Controls.Add(this.cmbSendTextTo);
            this.tpgSendText.Controls.Add(this.cmbSendTextFrom);
            this.tpgSendText.Controls.Add(this.btnSendTextExit);
            this.tpgSendText.Controls.Add(this.btnSendTextUpdateProvider);
            this.tpgSendText.Controls.Add(this.btnSendTextSendText);
            this.tpgSendText.Controls.Add(this.rtxtSendTextMessage);
            this.tpgSendText.Controls.Add(this.rtxtSendTextSendersProviderEmail);
            this.tpgSendText.Controls.Add(this.rtxtSendTextSubject);
            this.tpgSendText.Controls.Add(this.richTextBox4);
            this.tpgSendText.Controls.Add(this.richTextBox5);
            this.tpgSendText.Controls.Add(this.richTextBox6);
            this.tpgSendText.Controls.Add(this.label412);
            this.tpgSendText.Controls.Add(this.label404);
            this.tpgSendText.Controls.Add(this.label405);
            this.tpgSendText.Controls.Add(this.label406);
            this.tpgSendText.Controls.Add(this.label407);
            this.tpgSendText.Controls.Add(this.label408);
            this.tpgSendText.Controls.Add(this.label409);
            this.tpgSendText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tpgSendText.Location = new System.Drawing.Point(4, 22);
            this.tpgSendText.Name = "tpgSendText";
            this.tpgSendText.Padding = new System.Windows.Forms.Padding(3);
            this.tpgSendText.Size = new System.Drawing.Size(615, 545);
            this.tpgSendText.TabIndex = 1;
            this.tpgSendText.Text = "Send Text";
            this.tpgSendText.UseVisualStyleBackColor = true;
            // 
            // lblSentViaOutlookText
            // 
            this.lblSentViaOutlookText.BackColor = System.Drawing.Color.Orange;
            this.lblSentViaOutlookText.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
            this.lblSentViaOutlookText.Location = new System.Drawing.Point(119, 187);
            this.lblSentViaOutlookText.MaximumSize = new System.Drawing.Size(448, 42);
            this.lblSentViaOutlookText.MinimumSize = new System.Drawing.Size(448, 42);
            this.lblSentViaOutlookText.Name = "lblSentViaOutlookText";
            this.lblSentViaOutlookText.Size = new System.Drawing.Size(448, 42);
            this.lblSentViaOutlookText.TabIndex = 211;
            this.lblSentViaOutlookText.Text = "Message sent to Outlook.\r\nPlease make sure that the process is complete on Outlook";
            this.lblSentViaOutlookText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSentViaOutlookText.Visible = false;
            // 
            // btnTextSetup
            // 
            this.btnTextSetup.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.btnTextSetup.Location = new System.Drawing.Point(13, 423);
            this.btnTextSetup.Name = "btnTextSetup";
            this.btnTextSetup.Size = new System.Drawing.Size(87, 27);
            this.btnTextSetup.TabIndex = 208;
            this.btnTextSetup.Text = "Setup Text";
            this.btnTextSetup.UseVisualStyleBackColor = true;
            this.btnTextSetup.Click += new System.EventHandler(this.btnTextSetup_Click);
            // 
            // lblSendTextSent
            // 
            this.lblSendTextSent.AutoSize = true;
            this.lblSendTextSent.Font = new System.Drawing.Font("Calibri", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSendTextSent.Location = new System.Drawing.Point(270, 510);
            this.lblSendTextSent.Name = "lblSendTextSent";
            this.lblSendTextSent.Size = new System.Drawing.Size(74, 27);
            this.lblSendTextSent.TabIndex = 207;
            this.lblSendTextSent.Text = "Sent!!!";
            this.lblSendTextSent.Visible = false;
            // 
            // btnSendTextSaveProvider
            // 
            this.btnSendTextSaveProvider.Enabled = false;
            this.btnSendTextSaveProvider.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSendTextSaveProvider.Location = new System.Drawing.Point(425, 485);
            this.btnSendTextSaveProvider.Name = "btnSendTextSaveProvider";
            this.btnSendTextSaveProvider.Size = new System.Drawing.Size(163, 23);
            this.btnSendTextSaveProvider.TabIndex = 206;
            this.btnSendTextSaveProvider.Text = "Save Provider Setup";
            this.btnSendTextSaveProvider.UseVisualStyleBackColor = true;
            this.btnSendTextSaveProvider.Visible = false;
            this.btnSendTextSaveProvider.Click += new System.EventHandler(this.BtnSendTextSaveProvider_Click);
            // 
            // label411
            // 
            this.label411.AutoSize = true;
            this.label411.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label411.Location = new System.Drawing.Point(13, 490);
            this.label411.Name = "label411";
            this.label411.Size = new System.Drawing.Size(81, 13);
            this.label411.TabIndex = 205;
            this.label411.Text = "Select Provider:";
            this.label411.Visible = false;
            // 
            // lblSendTextNotice
            // 
            this.lblSendTextNotice.AutoSize = true;
            this.lblSendTextNotice.BackColor = System.Drawing.Color.Maroon;
            this.lblSendTextNotice.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
            this.lblSendTextNotice.ForeColor = System.Drawing.Color.White;
            this.lblSendTextNotice.Location = new System.Drawing.Point(111, 352);
            this.lblSendTextNotice.Name = "lblSendTextNotice";
            this.lblSendTextNotice.Size = new System.Drawing.Size(406, 95);
            this.lblSendTextNotice.TabIndex = 204;
            this.lblSendTextNotice.Text = "Receipient is not setup to receive texts from this service\r\n\r\nPlease set reciepient up before proceeding...\r\n\r\nYou may setup by selecting and saving the provider below";
            this.lblSendTextNotice.Visible = false;
            // 
            // cmbSendTextSelectProvider
            // 
            this.cmbSendTextSelectProvider.BackColor = System.Drawing.SystemColors.Info;
            this.cmbSendTextSelectProvider.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSendTextSelectProvider.FormattingEnabled = true;
            this.cmbSendTextSelectProvider.Location = new System.Drawing.Point(103, 486);
            this.cmbSendTextSelectProvider.Name = "cmbSendTextSelectProvider";
            this.cmbSendTextSelectProvider.Size = new System.Drawing.Size(316, 21);
            this.cmbSendTextSelectProvider.TabIndex = 203;
            this.cmbSendTextSelectProvider.Visible = false;
            this.cmbSendTextSelectProvider.SelectedIndexChanged += new System.EventHandler(this.CmbSendTextSelectProvider_SelectedIndexChanged);
            // 
            // cmbSendTextLoadNumber
            // 
            this.cmbSendTextLoadNumber.BackColor = System.Drawing.SystemColors.Info;
            this.cmbSendTextLoadNumber.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSendTextLoadNumber.FormattingEnabled = true;
            this.cmbSendTextLoadNumber.Location = new System.Drawing.Point(103, 103);
            this.cmbSendTextLoadNumber.Name = "cmbSendTextLoadNumber";
            this.cmbSendTextLoadNumber.Size = new System.Drawing.Size(486, 21);
            this.cmbSendTextLoadNumber.TabIndex = 203;
            this.cmbSendTextLoadNumber.SelectedIndexChanged += new System.EventHandler(this.CmbSendTextLoadNumber_SelectedIndexChanged);
            this.cmbSendTextLoadNumber.Leave += new System.EventHandler(this.CmbSendTextLoadNumber_Leave);
            // 
            // cmbSendTextSelectMessage
            // 
            this.cmbSendTextSelectMessage.BackColor = System.Drawing.Color.Yellow;
            this.cmbSendTextSelectMessage.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSendTextSelectMessage.FormattingEnabled = true;
            this.cmbSendTextSelectMessage.Location = new System.Drawing.Point(103, 78);
            this.cmbSendTextSelectMessage.Name = "cmbSendTextSelectMessage";
            this.cmbSendTextSelectMessage.Size = new System.Drawing.Size(486, 21);
            this.cmbSendTextSelectMessage.TabIndex = 203;
            this.cmbSendTextSelectMessage.SelectedIndexChanged += new System.EventHandler(this.CmbSendTextSelectMessage_SelectedIndexChanged);
            // 
            // cmbSendTextTo
            // 
            this.cmbSendTextTo.BackColor = System.Drawing.Color.Orange;
            this.cmbSendTextTo.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSendTextTo.FormattingEnabled = true;
            this.cmbSendTextTo.Location = new System.Drawing.Point(103, 54);
            this.cmbSendTextTo.Name = "cmbSendTextTo";
            this.cmbSendTextTo.Size = new System.Drawing.Size(486, 21);
            this.cmbSendTextTo.TabIndex = 203;
            this.cmbSendTextTo.SelectedIndexChanged += new System.EventHandler(this.CmbSendTextTo_SelectedIndexChanged);
            // 
            // cmbSendTextFrom
            // 
            this.cmbSendTextFrom.BackColor = System.Drawing.SystemColors.Info;
            this.cmbSendTextFrom.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbSendTextFrom.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSendTextFrom.FormattingEnabled = true;
            this.cmbSendTextFrom.Location = new System.Drawing.Point(103, 28);
            this.cmbSendTextFrom.Name = "cmbSendTextFrom";
            this.cmbSendTextFrom.Size = new System.Drawing.Size(486, 21);
            this.cmbSendTextFrom.TabIndex = 203;
            // 
            // btnSendTextExit
            // 
            this.btnSendTextExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendTextExit.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnSendTextExit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.btnSendTextExit.ForeColor = System.Drawing.Color.White;
            this.btnSendTextExit.Location = new System.Drawing.Point(535, 515);
            this.btnSendTextExit.Name = "btnSendTextExit";
            this.btnSendTextExit.Size = new System.Drawing.Size(54, 23);
            this.btnSendTextExit.TabIndex = 202;
            this.btnSendTextExit.Text = "Exit";
            this.btnSendTextExit.UseVisualStyleBackColor = false;
            this.btnSendTextExit.Click += new System.EventHandler(this.BtnSendTextExit_Click);
            // 
            // btnSendTextUpdateProvider
            // 
            this.btnSendTextUpdateProvider.Enabled = false;
            this.btnSendTextUpdateProvider.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSendTextUpdateProvider.Location = new System.Drawing.Point(102, 514);
            this.btnSendTextUpdateProvider.Name = "btnSendTextUpdateProvider";
            this.btnSendTextUpdateProvider.Size = new System.Drawing.Size(137, 23);
            this.btnSendTextUpdateProvider.TabIndex = 201;
            this.btnSendTextUpdateProvider.Text = "Update Provider Info";
            this.btnSendTextUpdateProvider.UseVisualStyleBackColor = true;
            this.btnSendTextUpdateProvider.Visible = false;
            this.btnSendTextUpdateProvider.Click += new System.EventHandler(this.BtnSendTextUpdateProvider_Click);
            // 
            // btnSendTextSendText
            // 
            this.btnSendTextSendText.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSendTextSendText.Location = new System.Drawing.Point(393, 515);
            this.btnSendTextSendText.Name = "btnSendTextSendText";
            this.btnSendTextSendText.Size = new System.Drawing.Size(111, 23);
            this.btnSendTextSendText.TabIndex = 201;
            this.btnSendTextSendText.Text = "Send Text";
            this.btnSendTextSendText.UseVisualStyleBackColor = true;
            this.btnSendTextSendText.Click += new System.EventHandler(this.BtnSendTextSendText_Click);
            // 
            // rtxtSendTextMessage
            // 
            this.rtxtSendTextMessage.BackColor = System.Drawing.SystemColors.Info;
            this.rtxtSendTextMessage.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtxtSendTextMessage.Location = new System.Drawing.Point(103, 154);
            this.rtxtSendTextMessage.Name = "rtxtSendTextMessage";
            this.rtxtSendTextMessage.Size = new System.Drawing.Size(486, 113);
            this.rtxtSendTextMessage.TabIndex = 197;
            this.rtxtSendTextMessage.Text = "";
            // 
            // rtxtSendTextSendersProviderEmail
            // 
            this.rtxtSendTextSendersProviderEmail.BackColor = System.Drawing.SystemColors.Info;
            this.rtxtSendTextSendersProviderEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtxtSendTextSendersProviderEmail.Location = new System.Drawing.Point(195, 458);
            this.rtxtSendTextSendersProviderEmail.Name = "rtxtSendTextSendersProviderEmail";
            this.rtxtSendTextSendersProviderEmail.Size = new System.Drawing.Size(393, 24);
            this.rtxtSendTextSendersProviderEmail.TabIndex = 198;
            this.rtxtSendTextSendersProviderEmail.Text = "";
            this.rtxtSendTextSendersProviderEmail.Visible = false;
            // 
            // rtxtSendTextSubject
            // 
            this.rtxtSendTextSubject.BackColor = System.Drawing.SystemColors.Info;
            this.rtxtSendTextSubject.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtxtSendTextSubject.Location = new System.Drawing.Point(103, 127);
            this.rtxtSendTextSubject.Name = "rtxtSendTextSubject";
            this.rtxtSendTextSubject.Size = new System.Drawing.Size(486, 24);
            this.rtxtSendTextSubject.TabIndex = 198;
            this.rtxtSendTextSubject.Text = "";
            // 
            // richTextBox4
            // 
            this.richTextBox4.Location = new System.Drawing.Point(36, 308);
            this.richTextBox4.Name = "richTextBox4";
            this.richTextBox4.Size = new System.Drawing.Size(49, 24);
            this.richTextBox4.TabIndex = 199;
            this.richTextBox4.Text = "";
            this.richTextBox4.Visible = false;
            // 
            // richTextBox5
            // 
            this.richTextBox5.Location = new System.Drawing.Point(32, 280);
            this.richTextBox5.Name = "richTextBox5";
            this.richTextBox5.Size = new System.Drawing.Size(57, 24);
            this.richTextBox5.TabIndex = 200;
            this.richTextBox5.Text = "";
            this.richTextBox5.Visible = false;
            // 
            // richTextBox6
            // 
            this.richTextBox6.BackColor = System.Drawing.SystemColors.Info;
            this.richTextBox6.Location = new System.Drawing.Point(102, 269);
            this.richTextBox6.Name = "richTextBox6";
            this.richTextBox6.Size = new System.Drawing.Size(487, 80);
            this.richTextBox6.TabIndex = 196;
            this.richTextBox6.Text = "";
            // 
            // label412
            // 
            this.label412.AutoSize = true;
            this.label412.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label412.Location = new System.Drawing.Point(10, 463);
            this.label412.Name = "label412";
            this.label412.Size = new System.Drawing.Size(169, 13);
            this.label412.TabIndex = 190;
            this.label412.Text = "Sender's Email From Text Received:";
            this.label412.Visible = false;
            // 
            // label404
            // 
            this.label404.AutoSize = true;
            this.label404.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label404.Location = new System.Drawing.Point(44, 157);
            this.label404.Name = "label404";
            this.label404.Size = new System.Drawing.Size(50, 13);
            this.label404.TabIndex = 189;
            this.label404.Text = "Message:";
            // 
            // label405
            // 
            this.label405.AutoSize = true;
            this.label405.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label405.Location = new System.Drawing.Point(52, 133);
            this.label405.Name = "label405";
            this.label405.Size = new System.Drawing.Size(45, 13);
            this.label405.TabIndex = 190;
            this.label405.Text = "Subject:";
            // 
            // label406
            // 
            this.label406.AutoSize = true;
            this.label406.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label406.Location = new System.Drawing.Point(18, 108);
            this.label406.Name = "label406";
            this.label406.Size = new System.Drawing.Size(72, 13);
            this.label406.TabIndex = 191;
            this.label406.Text = "Load Number:";
            // 
            // label407
            // 
            this.label407.AutoSize = true;
            this.label407.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label407.Location = new System.Drawing.Point(11, 82);
            this.label407.Name = "label407";
            this.label407.Size = new System.Drawing.Size(81, 13);
            this.label407.TabIndex = 192;
            this.label407.Text = "Select Message:";
            // 
            // label408
            // 
            this.label408.AutoSize = true;
            this.label408.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label408.Location = new System.Drawing.Point(78, 58);
            this.label408.Name = "label408";
            this.label408.Size = new System.Drawing.Size(20, 13);
            this.label408.TabIndex = 193;
            this.label408.Text = "To:";
            // 
            // label409
            // 
            this.label409.AutoSize = true;
            this.label409.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label409.Location = new System.Drawing.Point(63, 32);
            this.label409.Name = "label409";
            this.label409.Size = new System.Drawing.Size(34, 13);
            this.label409.TabIndex = 194;
            this.label409.Text = "From:";
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.richTextBox7);
            this.tabPage10.Location = new System.Drawing.Point(4, 22);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage10.Size = new System.Drawing.Size(615, 545);
            this.tabPage10.TabIndex = 2;
            this.tabPage10.Text = "|";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // richTextBox7
            // 
            this.richTextBox7.BackColor = System.Drawing.SystemColors.Info;
            this.richTextBox7.Location = new System.Drawing.Point(19, 304);
            this.richTextBox7.Name = "richTextBox7";
            this.richTextBox7.Size = new System.Drawing.Size(576, 236);
            this.richTextBox7.TabIndex = 195;
            this.richTextBox7.Text = "";
            this.richTextBox7.Visible = false;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Enabled = false;
            this.dateTimePicker1.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Bold);
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(457, 7);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(91, 25);
            this.dateTimePicker1.TabIndex = 454;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Orange;
            this.label3.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(371, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 25);
            this.label3.TabIndex = 212;
            this.label3.Text = "Send After:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbxSendEmailAttachments
            // 
            this.lbxSendEmailAttachments.AllowDrop = true;
            this.lbxSendEmailAttachments.BackColor = System.Drawing.SystemColors.Info;
            this.lbxSendEmailAttachments.ColumnWidth = 243;
            this.lbxSendEmailAttachments.FormattingEnabled = true;
            this.lbxSendEmailAttachments.Location = new System.Drawing.Point(116, 534);
            this.lbxSendEmailAttachments.MultiColumn = true;
            this.lbxSendEmailAttachments.Name = "lbxSendEmailAttachments";
            this.lbxSendEmailAttachments.Size = new System.Drawing.Size(486, 69);
            this.lbxSendEmailAttachments.TabIndex = 184;
            this.lbxSendEmailAttachments.Visible = false;
            // 
            // rbtnUseGmail
            // 
            this.rbtnUseGmail.AutoSize = true;
            this.rbtnUseGmail.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rbtnUseGmail.Location = new System.Drawing.Point(149, 648);
            this.rbtnUseGmail.Name = "rbtnUseGmail";
            this.rbtnUseGmail.Size = new System.Drawing.Size(84, 21);
            this.rbtnUseGmail.TabIndex = 210;
            this.rbtnUseGmail.Text = "Use Gmail";
            this.rbtnUseGmail.UseVisualStyleBackColor = true;
            this.rbtnUseGmail.Visible = false;
            this.rbtnUseGmail.CheckedChanged += new System.EventHandler(this.rbtnUseOutlook_CheckedChanged);
            // 
            // rbtnUseOutlook
            // 
            this.rbtnUseOutlook.AutoSize = true;
            this.rbtnUseOutlook.Checked = true;
            this.rbtnUseOutlook.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rbtnUseOutlook.Location = new System.Drawing.Point(17, 648);
            this.rbtnUseOutlook.Name = "rbtnUseOutlook";
            this.rbtnUseOutlook.Size = new System.Drawing.Size(99, 21);
            this.rbtnUseOutlook.TabIndex = 209;
            this.rbtnUseOutlook.TabStop = true;
            this.rbtnUseOutlook.Text = "Use Outlook";
            this.rbtnUseOutlook.UseVisualStyleBackColor = true;
            this.rbtnUseOutlook.Visible = false;
            this.rbtnUseOutlook.CheckedChanged += new System.EventHandler(this.rbtnUseOutlook_CheckedChanged);
            // 
            // cbxSendEmailViewMessageBefore
            // 
            this.cbxSendEmailViewMessageBefore.AutoSize = true;
            this.cbxSendEmailViewMessageBefore.Checked = true;
            this.cbxSendEmailViewMessageBefore.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxSendEmailViewMessageBefore.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cbxSendEmailViewMessageBefore.Location = new System.Drawing.Point(430, 648);
            this.cbxSendEmailViewMessageBefore.Name = "cbxSendEmailViewMessageBefore";
            this.cbxSendEmailViewMessageBefore.Size = new System.Drawing.Size(201, 21);
            this.cbxSendEmailViewMessageBefore.TabIndex = 185;
            this.cbxSendEmailViewMessageBefore.Text = "View message before sending";
            this.cbxSendEmailViewMessageBefore.UseVisualStyleBackColor = true;
            this.cbxSendEmailViewMessageBefore.Visible = false;
            // 
            // timerEmailText
            // 
            this.timerEmailText.Interval = 50;
            this.timerEmailText.Tick += new System.EventHandler(this.timerEmailText_Tick);
            // 
            // lblEmailAndTextNotice
            // 
            this.lblEmailAndTextNotice.AutoSize = true;
            this.lblEmailAndTextNotice.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Bold);
            this.lblEmailAndTextNotice.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblEmailAndTextNotice.Location = new System.Drawing.Point(12, 2);
            this.lblEmailAndTextNotice.Name = "lblEmailAndTextNotice";
            this.lblEmailAndTextNotice.Size = new System.Drawing.Size(572, 18);
            this.lblEmailAndTextNotice.TabIndex = 209;
            this.lblEmailAndTextNotice.Text = "To use this feature, please make sure you have Microsoft Outlook installed, setup and open";
            this.lblEmailAndTextNotice.Visible = false;
            // 
            // checkBoxEmailAllDrivers
            // 
            this.checkBoxEmailAllDrivers.AutoSize = true;
            this.checkBoxEmailAllDrivers.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
            this.checkBoxEmailAllDrivers.Location = new System.Drawing.Point(252, 648);
            this.checkBoxEmailAllDrivers.Name = "checkBoxEmailAllDrivers";
            this.checkBoxEmailAllDrivers.Size = new System.Drawing.Size(159, 23);
            this.checkBoxEmailAllDrivers.TabIndex = 454;
            this.checkBoxEmailAllDrivers.Text = "Email To All Drivers";
            this.checkBoxEmailAllDrivers.UseVisualStyleBackColor = true;
            this.checkBoxEmailAllDrivers.Visible = false;
            this.checkBoxEmailAllDrivers.CheckedChanged += new System.EventHandler(this.checkBoxEmailAllDrivers_CheckedChanged);
            // 
            // dataGridViewAttachments
            // 
            this.dataGridViewAttachments.AllowDrop = true;
            this.dataGridViewAttachments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAttachments.EnableHeadersVisualStyles = false;
            this.dataGridViewAttachments.Location = new System.Drawing.Point(361, 354);
            this.dataGridViewAttachments.Name = "dataGridViewAttachments";
            this.dataGridViewAttachments.Size = new System.Drawing.Size(240, 150);
            this.dataGridViewAttachments.TabIndex = 212;
            this.dataGridViewAttachments.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAttachments_CellContentClick);
            this.dataGridViewAttachments.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewAttachments_DataError);
            this.dataGridViewAttachments.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewAttachments_DragDrop);
            this.dataGridViewAttachments.DragOver += new System.Windows.Forms.DragEventHandler(this.dataGridViewAttachments_DragOver);
            // 
            // sfDataGridViewAttachments
            // 
            this.sfDataGridViewAttachments.AccessibleName = "Table";
            this.sfDataGridViewAttachments.AllowDrop = true;
            this.sfDataGridViewAttachments.Location = new System.Drawing.Point(348, 376);
            this.sfDataGridViewAttachments.Name = "sfDataGridViewAttachments";
            this.sfDataGridViewAttachments.Size = new System.Drawing.Size(240, 150);
            this.sfDataGridViewAttachments.TabIndex = 213;
            this.sfDataGridViewAttachments.Text = "sfDataGrid1";
            this.sfDataGridViewAttachments.DataSourceChanged += new Syncfusion.WinForms.DataGrid.Events.DataSourceChangedEventHandler(this.sfDataGridViewAttachments_DataSourceChanged);
            this.sfDataGridViewAttachments.CellClick += new Syncfusion.WinForms.DataGrid.Events.CellClickEventHandler(this.sfDataGridViewAttachments_CellClick);
            this.sfDataGridViewAttachments.DragDrop += new System.Windows.Forms.DragEventHandler(this.sfDataGridViewAttachments_DragDrop);
            this.sfDataGridViewAttachments.DragOver += new System.Windows.Forms.DragEventHandler(this.sfDataGridViewAttachments_DragOver);
            // 
            // frmEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSlateGray;
            this.ClientSize = new System.Drawing.Size(670, 691);
            this.Controls.Add(this.checkBoxEmailAllDrivers);
            this.Controls.Add(this.rbtnUseGmail);
            this.Controls.Add(this.rbtnUseOutlook);
            this.Controls.Add(this.lblEmailAndTextNotice);
            this.Controls.Add(this.panelEmailAndText);
            this.Controls.Add(this.cbxSendEmailViewMessageBefore);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEmail";
            this.Text = "ELNEBEX - Email & Text";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmEmail_Load);
            this.panelEmailAndText.ResumeLayout(false);
            this.panelEmailAndText.PerformLayout();
            this.tabControl3.ResumeLayout(false);
            this.tpgSendEmail.ResumeLayout(false);
            this.tpgSendEmail.PerformLayout();
            this.tpgSendText.ResumeLayout(false);
            this.tpgSendText.PerformLayout();
            this.tabPage10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAttachments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGridViewAttachments)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel panelEmailAndText;
        private System.Windows.Forms.TabControl tabControl3;
        private System.Windows.Forms.TabPage tpgSendEmail;
        private System.Windows.Forms.ComboBox cmbSendEmailFrom;
        private System.Windows.Forms.Label lblSendEmailSent;
        private System.Windows.Forms.CheckBox cbxUseGmail;
        private System.Windows.Forms.Button btnSendEmailExit;
        private System.Windows.Forms.CheckBox cbkUseOutlook;
        private System.Windows.Forms.Button btnSendEmailSendEmail;
        private System.Windows.Forms.ListView lbvSendEmailAttachments;
        private System.Windows.Forms.ColumnHeader FilePath;
        private System.Windows.Forms.ColumnHeader FileName;
        private System.Windows.Forms.RichTextBox rtxtSendEmailSignature;
        private System.Windows.Forms.RichTextBox rtxtSendEmailMessage;
        private System.Windows.Forms.RichTextBox rtxtSendEmailSubject;
        private System.Windows.Forms.RichTextBox rtxtSendEmailBCC;
        private System.Windows.Forms.RichTextBox rtxtSendEmailCC;
        private System.Windows.Forms.RichTextBox rtxtSendEmailTo;
        private System.Windows.Forms.RichTextBox rtxtSendEmailFrom;
        private System.Windows.Forms.CheckBox cbxSendEmailViewMessageBefore;
        private System.Windows.Forms.Label lblSendEmailAttachmentSize;
        private System.Windows.Forms.Label lblSendEmailAttachmentsAdd;
        private System.Windows.Forms.Label label403;
        private System.Windows.Forms.Label label402;
        private System.Windows.Forms.Label label401;
        private System.Windows.Forms.Label label400;
        private System.Windows.Forms.Label label399;
        private System.Windows.Forms.Label label398;
        private System.Windows.Forms.Label label397;
        private System.Windows.Forms.TabPage tpgSendText;
        private System.Windows.Forms.Label lblSendTextSent;
        private System.Windows.Forms.Button btnSendTextSaveProvider;
        private System.Windows.Forms.Label label411;
        private System.Windows.Forms.Label lblSendTextNotice;
        private System.Windows.Forms.ComboBox cmbSendTextSelectProvider;
        private System.Windows.Forms.ComboBox cmbSendTextLoadNumber;
        private System.Windows.Forms.ComboBox cmbSendTextSelectMessage;
        private System.Windows.Forms.ComboBox cmbSendTextTo;
        private System.Windows.Forms.ComboBox cmbSendTextFrom;
        private System.Windows.Forms.Button btnSendTextExit;
        private System.Windows.Forms.Button btnSendTextUpdateProvider;
        private System.Windows.Forms.Button btnSendTextSendText;
        private System.Windows.Forms.RichTextBox rtxtSendTextMessage;
        private System.Windows.Forms.RichTextBox rtxtSendTextSendersProviderEmail;
        private System.Windows.Forms.RichTextBox rtxtSendTextSubject;
        private System.Windows.Forms.RichTextBox richTextBox4;
        private System.Windows.Forms.RichTextBox richTextBox5;
        private System.Windows.Forms.RichTextBox richTextBox6;
        private System.Windows.Forms.Label label412;
        private System.Windows.Forms.Label label404;
        private System.Windows.Forms.Label label405;
        private System.Windows.Forms.Label label406;
        private System.Windows.Forms.Label label407;
        private System.Windows.Forms.Label label408;
        private System.Windows.Forms.Label label409;
        private System.Windows.Forms.TabPage tabPage10;
        private System.Windows.Forms.RichTextBox richTextBox7;
        private System.Windows.Forms.ListBox lbxSendEmailAttachments;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timerEmailText;
        private System.Windows.Forms.RadioButton rbtnUseGmail;
        private System.Windows.Forms.RadioButton rbtnUseOutlook;
        private System.Windows.Forms.Label lblEmailAndTextNotice;
        private System.Windows.Forms.Button btnSetupEmail;
        private System.Windows.Forms.Button btnTextSetup;
        private System.Windows.Forms.Label lblSentViaOutlook;
        private System.Windows.Forms.Label lblSentViaOutlookText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBoxEmailAllDrivers;
        private System.Windows.Forms.DataGridView dataGridViewAttachments;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGridViewAttachments;
    }
}
