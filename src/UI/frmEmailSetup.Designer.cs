namespace ELNEBEX.UI
{
    partial class frmEmailSetup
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmailSetup));
            this.label1 = new System.Windows.Forms.Label();
            this.cmbEmailAddress = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtEmailPassword = new System.Windows.Forms.TextBox();
            this.txtEmailSMTP_Incoming = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtEmailPortIncoming = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtEmailPortOutgoing = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtEmailSMTP_Outgoing = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnEmailSave = new System.Windows.Forms.Button();
            this.btnEmailClose = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.timerEmailSettings = new System.Windows.Forms.Timer(this.components);
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panelTraining = new System.Windows.Forms.Panel();
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            this.txtTraingHeader = new System.Windows.Forms.TextBox();
            this.label520 = new System.Windows.Forms.Label();
            this.btnTrainingExit = new System.Windows.Forms.Button();
            this.btnTrainingPlay = new System.Windows.Forms.Button();
            this.cmbTrainingPlayList = new System.Windows.Forms.ComboBox();
            this.buttonSetupOutlook = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonAddNewEmail = new System.Windows.Forms.Button();
            this.buttonUseGmailSettings = new System.Windows.Forms.Button();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.checkBoxUseGmailSettings = new System.Windows.Forms.CheckBox();
            this.panelTraining.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(24, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Email Address:";
            // 
            // cmbEmailAddress
            // 
            this.cmbEmailAddress.FormattingEnabled = true;
            this.cmbEmailAddress.Location = new System.Drawing.Point(131, 83);
            this.cmbEmailAddress.Name = "cmbEmailAddress";
            this.cmbEmailAddress.Size = new System.Drawing.Size(370, 23);
            this.cmbEmailAddress.TabIndex = 1;
            this.cmbEmailAddress.SelectedIndexChanged += new System.EventHandler(this.cmbEmailAddress_SelectedIndexChanged);
            this.cmbEmailAddress.Leave += new System.EventHandler(this.cmbEmailAddress_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(24, 115);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "Password:";
            // 
            // txtEmailPassword
            // 
            this.txtEmailPassword.Location = new System.Drawing.Point(131, 109);
            this.txtEmailPassword.Name = "txtEmailPassword";
            this.txtEmailPassword.Size = new System.Drawing.Size(370, 24);
            this.txtEmailPassword.TabIndex = 2;
            this.toolTip1.SetToolTip(this.txtEmailPassword, "For Gmail, use the App Password from your Google Account App Passwords");
            // 
            // txtEmailSMTP_Incoming
            // 
            this.txtEmailSMTP_Incoming.Location = new System.Drawing.Point(233, 157);
            this.txtEmailSMTP_Incoming.Name = "txtEmailSMTP_Incoming";
            this.txtEmailSMTP_Incoming.Size = new System.Drawing.Size(268, 24);
            this.txtEmailSMTP_Incoming.TabIndex = 4;
            this.toolTip1.SetToolTip(this.txtEmailSMTP_Incoming, "You may get this information from your email service provider");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(24, 163);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(136, 17);
            this.label3.TabIndex = 3;
            this.label3.Text = "Incoming Mail Server:";
            // 
            // txtEmailPortIncoming
            // 
            this.txtEmailPortIncoming.Location = new System.Drawing.Point(546, 160);
            this.txtEmailPortIncoming.Name = "txtEmailPortIncoming";
            this.txtEmailPortIncoming.Size = new System.Drawing.Size(45, 24);
            this.txtEmailPortIncoming.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txtEmailPortIncoming, "You may get this information from your email service provider");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(503, 163);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 17);
            this.label4.TabIndex = 5;
            this.label4.Text = "Port:";
            // 
            // txtEmailPortOutgoing
            // 
            this.txtEmailPortOutgoing.Location = new System.Drawing.Point(546, 191);
            this.txtEmailPortOutgoing.Name = "txtEmailPortOutgoing";
            this.txtEmailPortOutgoing.Size = new System.Drawing.Size(45, 24);
            this.txtEmailPortOutgoing.TabIndex = 10;
            this.toolTip1.SetToolTip(this.txtEmailPortOutgoing, "You may get this information from your email service provider");
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(503, 194);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 17);
            this.label5.TabIndex = 9;
            this.label5.Text = "Port:";
            // 
            // txtEmailSMTP_Outgoing
            // 
            this.txtEmailSMTP_Outgoing.Location = new System.Drawing.Point(233, 188);
            this.txtEmailSMTP_Outgoing.Name = "txtEmailSMTP_Outgoing";
            this.txtEmailSMTP_Outgoing.Size = new System.Drawing.Size(268, 24);
            this.txtEmailSMTP_Outgoing.TabIndex = 8;
            this.toolTip1.SetToolTip(this.txtEmailSMTP_Outgoing, "You may get this information from your email service provider");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(24, 194);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(180, 17);
            this.label6.TabIndex = 7;
            this.label6.Text = "Outgoing Mail Server (SMTP):";
            // 
            // btnEmailSave
            // 
            this.btnEmailSave.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnEmailSave.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.btnEmailSave.Location = new System.Drawing.Point(353, 237);
            this.btnEmailSave.Name = "btnEmailSave";
            this.btnEmailSave.Size = new System.Drawing.Size(150, 26);
            this.btnEmailSave.TabIndex = 11;
            this.btnEmailSave.Text = "Save Email Credentials";
            this.toolTip1.SetToolTip(this.btnEmailSave, "Click to save email credentials");
            this.btnEmailSave.UseVisualStyleBackColor = false;
            this.btnEmailSave.Click += new System.EventHandler(this.btnEmailSave_Click);
            // 
            // btnEmailClose
            // 
            this.btnEmailClose.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnEmailClose.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.btnEmailClose.Location = new System.Drawing.Point(506, 237);
            this.btnEmailClose.Name = "btnEmailClose";
            this.btnEmailClose.Size = new System.Drawing.Size(85, 26);
            this.btnEmailClose.TabIndex = 12;
            this.btnEmailClose.Text = "Close";
            this.toolTip1.SetToolTip(this.btnEmailClose, "Close this form");
            this.btnEmailClose.UseVisualStyleBackColor = false;
            this.btnEmailClose.Click += new System.EventHandler(this.btnEmailClose_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 16F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(136, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(139, 27);
            this.label7.TabIndex = 13;
            this.label7.Text = "Email Settings";
            // 
            // timerEmailSettings
            // 
            this.timerEmailSettings.Tick += new System.EventHandler(this.timerEmailSettings_Tick);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(28, 279);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(560, 263);
            this.richTextBox1.TabIndex = 14;
            this.richTextBox1.Text = "";
            this.richTextBox1.Visible = false;
            // 
            // panelTraining
            // 
            this.panelTraining.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTraining.BackColor = System.Drawing.Color.SteelBlue;
            this.panelTraining.Controls.Add(this.axWindowsMediaPlayer1);
            this.panelTraining.Controls.Add(this.txtTraingHeader);
            this.panelTraining.Controls.Add(this.label520);
            this.panelTraining.Controls.Add(this.btnTrainingExit);
            this.panelTraining.Controls.Add(this.btnTrainingPlay);
            this.panelTraining.Controls.Add(this.cmbTrainingPlayList);
            this.panelTraining.Location = new System.Drawing.Point(12, 281);
            this.panelTraining.Name = "panelTraining";
            this.panelTraining.Size = new System.Drawing.Size(595, 398);
            this.panelTraining.TabIndex = 462;
            // 
            // axWindowsMediaPlayer1
            // 
            this.axWindowsMediaPlayer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.axWindowsMediaPlayer1.Enabled = true;
            this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(5, 41);
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.axWindowsMediaPlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer1.OcxState")));
            this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(584, 313);
            this.axWindowsMediaPlayer1.TabIndex = 7;
            // 
            // txtTraingHeader
            // 
            this.txtTraingHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTraingHeader.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTraingHeader.Location = new System.Drawing.Point(5, 6);
            this.txtTraingHeader.Name = "txtTraingHeader";
            this.txtTraingHeader.Size = new System.Drawing.Size(584, 29);
            this.txtTraingHeader.TabIndex = 6;
            this.txtTraingHeader.Text = "Training Videos";
            this.txtTraingHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label520
            // 
            this.label520.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label520.AutoSize = true;
            this.label520.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label520.Location = new System.Drawing.Point(7, 362);
            this.label520.Name = "label520";
            this.label520.Size = new System.Drawing.Size(103, 21);
            this.label520.TabIndex = 5;
            this.label520.Text = "Select Video:";
            this.label520.Visible = false;
            // 
            // btnTrainingExit
            // 
            this.btnTrainingExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTrainingExit.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTrainingExit.Location = new System.Drawing.Point(539, 360);
            this.btnTrainingExit.Name = "btnTrainingExit";
            this.btnTrainingExit.Size = new System.Drawing.Size(51, 23);
            this.btnTrainingExit.TabIndex = 3;
            this.btnTrainingExit.Text = "Exit";
            this.btnTrainingExit.UseVisualStyleBackColor = true;
            this.btnTrainingExit.Click += new System.EventHandler(this.btnTrainingExit_Click);
            // 
            // btnTrainingPlay
            // 
            this.btnTrainingPlay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTrainingPlay.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTrainingPlay.Location = new System.Drawing.Point(405, 360);
            this.btnTrainingPlay.Name = "btnTrainingPlay";
            this.btnTrainingPlay.Size = new System.Drawing.Size(128, 23);
            this.btnTrainingPlay.TabIndex = 2;
            this.btnTrainingPlay.Text = "View YouTube Video";
            this.btnTrainingPlay.UseVisualStyleBackColor = true;
            this.btnTrainingPlay.Click += new System.EventHandler(this.btnTrainingPlay_Click);
            // 
            // cmbTrainingPlayList
            // 
            this.cmbTrainingPlayList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTrainingPlayList.Font = new System.Drawing.Font("Franklin Gothic Demi", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTrainingPlayList.FormattingEnabled = true;
            this.cmbTrainingPlayList.Items.AddRange(new object[] {
            "Untitled 1.avi",
            "Untitled 3.avi",
            "Untitled 4.avi",
            "Untitled 5.avi",
            "Download ELNEBEX.avi",
            "Download & Instal ELNEBEX.avi",
            "Enter a New Load.avi",
            "First Time Log In.avi",
            "Log into ELNEBEX.avi"});
            this.cmbTrainingPlayList.Location = new System.Drawing.Point(119, 360);
            this.cmbTrainingPlayList.Name = "cmbTrainingPlayList";
            this.cmbTrainingPlayList.Size = new System.Drawing.Size(282, 24);
            this.cmbTrainingPlayList.TabIndex = 1;
            this.cmbTrainingPlayList.Visible = false;
            // 
            // buttonSetupOutlook
            // 
            this.buttonSetupOutlook.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.buttonSetupOutlook.Location = new System.Drawing.Point(506, 39);
            this.buttonSetupOutlook.Name = "buttonSetupOutlook";
            this.buttonSetupOutlook.Size = new System.Drawing.Size(85, 93);
            this.buttonSetupOutlook.TabIndex = 463;
            this.buttonSetupOutlook.Text = "Click here to setup Microsoft Outlook";
            this.toolTip1.SetToolTip(this.buttonSetupOutlook, "Click here for a demo on how to setup outlook on your computer for use with ELNEBEX");
            this.buttonSetupOutlook.UseVisualStyleBackColor = true;
            // 
            // buttonAddNewEmail
            // 
            this.buttonAddNewEmail.BackColor = System.Drawing.Color.LightSkyBlue;
            this.buttonAddNewEmail.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.buttonAddNewEmail.Location = new System.Drawing.Point(233, 237);
            this.buttonAddNewEmail.Name = "buttonAddNewEmail";
            this.buttonAddNewEmail.Size = new System.Drawing.Size(114, 26);
            this.buttonAddNewEmail.TabIndex = 11;
            this.buttonAddNewEmail.Text = "Add New Email";
            this.toolTip1.SetToolTip(this.buttonAddNewEmail, "Click to save a new email address only");
            this.buttonAddNewEmail.UseVisualStyleBackColor = false;
            this.buttonAddNewEmail.Click += new System.EventHandler(this.btnEmailSave_Click);
            // 
            // buttonUseGmailSettings
            // 
            this.buttonUseGmailSettings.BackColor = System.Drawing.Color.LightSkyBlue;
            this.buttonUseGmailSettings.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.buttonUseGmailSettings.Location = new System.Drawing.Point(12, 237);
            this.buttonUseGmailSettings.Name = "buttonUseGmailSettings";
            this.buttonUseGmailSettings.Size = new System.Drawing.Size(215, 26);
            this.buttonUseGmailSettings.TabIndex = 11;
            this.buttonUseGmailSettings.Text = "Click To Use Gmail Email Settings";
            this.toolTip1.SetToolTip(this.buttonUseGmailSettings, "Click to setup using Gmail email settings. Useful if you a domain name thru Google");
            this.buttonUseGmailSettings.UseVisualStyleBackColor = false;
            this.buttonUseGmailSettings.Click += new System.EventHandler(this.btnEmailSave_Click);
            // 
            // richTextBox2
            // 
            this.richTextBox2.Location = new System.Drawing.Point(12, 266);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.Size = new System.Drawing.Size(414, 290);
            this.richTextBox2.TabIndex = 8;
            this.richTextBox2.Text = resources.GetString("richTextBox2.Text");
            // 
            // checkBoxUseGmailSettings
            // 
            this.checkBoxUseGmailSettings.AutoSize = true;
            this.checkBoxUseGmailSettings.Location = new System.Drawing.Point(28, 214);
            this.checkBoxUseGmailSettings.Name = "checkBoxUseGmailSettings";
            this.checkBoxUseGmailSettings.Size = new System.Drawing.Size(131, 21);
            this.checkBoxUseGmailSettings.TabIndex = 464;
            this.checkBoxUseGmailSettings.Text = "Use Gmail Settings";
            this.checkBoxUseGmailSettings.UseVisualStyleBackColor = true;
            // 
            // frmEmailSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Orange;
            this.ClientSize = new System.Drawing.Size(619, 682);
            this.Controls.Add(this.checkBoxUseGmailSettings);
            this.Controls.Add(this.richTextBox2);
            this.Controls.Add(this.buttonSetupOutlook);
            this.Controls.Add(this.panelTraining);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnEmailClose);
            this.Controls.Add(this.buttonUseGmailSettings);
            this.Controls.Add(this.buttonAddNewEmail);
            this.Controls.Add(this.btnEmailSave);
            this.Controls.Add(this.txtEmailPortOutgoing);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtEmailSMTP_Outgoing);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtEmailPortIncoming);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtEmailSMTP_Incoming);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtEmailPassword);
            this.Controls.Add(this.cmbEmailAddress);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmEmailSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ELNEBEX - Email Setup";
            this.Load += new System.EventHandler(this.frmEmailSetup_Load);
            this.panelTraining.ResumeLayout(false);
            this.panelTraining.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbEmailAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtEmailPassword;
        private System.Windows.Forms.TextBox txtEmailSMTP_Incoming;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtEmailPortIncoming;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtEmailPortOutgoing;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtEmailSMTP_Outgoing;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnEmailSave;
        private System.Windows.Forms.Button btnEmailClose;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Timer timerEmailSettings;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Panel panelTraining;
        private System.Windows.Forms.TextBox txtTraingHeader;
        private System.Windows.Forms.Label label520;
        private System.Windows.Forms.Button btnTrainingExit;
        private System.Windows.Forms.Button btnTrainingPlay;
        private System.Windows.Forms.ComboBox cmbTrainingPlayList;
        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.RichTextBox richTextBox2;
        private System.Windows.Forms.Button buttonSetupOutlook;
        private System.Windows.Forms.Button buttonAddNewEmail;
        private System.Windows.Forms.CheckBox checkBoxUseGmailSettings;
        private System.Windows.Forms.Button buttonUseGmailSettings;
    }
}
