/*
 * Lets the user set up the mail accounts of the current carrier in a borderless, always-on-top
 * window, whose frame and title bar are built in code. The accounts come from
 * Helper.carrier.Item4.companyEmailList. Picking or typing an address fills the password, server
 * and port boxes from the matching entry, and Gmail addresses get default servers, ports and
 * app-password help text. One click handler serves three buttons: Gmail defaults, add an address
 * only, or save the full settings. Both database paths write to tblThisCoEmail, call
 * Helper.get_carrier again, then block for three seconds while pumping messages before the label,
 * colour and button are restored.
 */
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmEmailSetup : Form
    {
        /// <summary>
        /// Passed unchanged to time.controlFlasher on every timer tick while the address box is
        /// empty or shows the placeholder.
        /// </summary>
        double emailEmptyFlasher = 0;
        /// <summary>
        /// Placeholder put in the address box when it is blank; the tick handler treats it the same
        /// as an empty box.
        /// </summary>
        string defaultEmail = "--- Select email address here---";
        /// <summary>
        /// Static, so a value assigned before the form loads becomes the starting address text and
        /// is used for the settings lookup in the Load handler.
        /// </summary>
        public static string email = "";
        /// <summary>
        /// Static and shared by every instance: checkEmailAddressForGmail replaces it with a
        /// shorter numbered list, so once a Gmail address has been checked, this longer text is
        /// gone for the rest of the process.
        /// </summary>
        public static string InstructionText =
            "Create & use App Passwords\r\n" +
            "Important Prerequisite:\r\n" +
            "\r\n" +
            "Enable 2-Step Verification: You must have 2-Step Verification enabled on your Google Account before you can create app passwords.\r\n" +
            "Steps to Set Up App Passwords in Gmail:\r\n" +
            "\r\n" +
            "Go to your Google Account:\r\n" +
            "\r\n" +
            "You can do this by going to myaccount.google.com or by clicking on your profile picture/initial in Gmail and selecting \"Manage your Google Account.\"\r\n" +
            "Navigate to Security:\r\n" +
            "\r\n" +
            "In your Google Account settings, find the \"Security\" section. This is usually in the left-hand navigation panel.\r\n" +
            "Find App Passwords:\r\n" +
            "\r\n" +
            "Within the Security settings, look for \"App Passwords.\" You might find it under the \"Signing in to Google\" section or within the 2-Step Verification settings.\r\n" +
            "If you have trouble finding it, you can sometimes use the Google Account's search bar to search for \"app passwords.\"\r\n" +
            "Sign in (if prompted):\r\n" +
            "\r\n" +
            "You may be required to re-enter your Google Account password to proceed.\r\n" +
            "Select App:\r\n" +
            "\r\n" +
            "Click on \"Select app\" and choose the application you're trying to use with Gmail (e.g., \"Mail,\" \"Calendar,\" \"Other\"). If your specific app isn't listed, choose \"Other\" and enter a custom name (e.g., \"ELNEBEX\").\r\n" +
            "Select Device:\r\n" +
            "\r\n" +
            "Click on \"Select device\" and choose the device you're using (e.g., \"Windows Computer,\" \"iPhone,\" \"Other\"). If needed, select \"Other\" and enter a custom device name.\r\n" +
            "Generate:\r\n" +
            "\r\n" +
            "Click the \"Generate\" button. Google will create a 16-digit app password.\r\n" +
            "Copy the Password:\r\n" +
            "\r\n" +
            "Crucially, copy the generated password immediately and carefully. You'll need to enter this password into the app or device you're setting up.\r\n" +
            "Do not include any spaces when you enter the app password.\r\n" +
            "Click \"Done\":\r\n" +
            "\r\n" +
            "Click the \"Done\" button.\r\n" +
            "Use the App Password:\r\n" +
            "\r\n" +
            "In your third-party app or device's settings, where it asks for your Gmail password, use the generated app password instead of your regular Gmail password.\r\n" +
            "Important Considerations:\r\n" +
            "\r\n" +
            "Security: App passwords are less secure than modern authentication methods. Use \"Sign in with Google\" whenever possible.\r\n" +
            "2-Step Verification Requirement: App passwords cannot be used without 2-Step Verification enabled on your Google Account.\r\n" +
            "Revocation: You can revoke app passwords at any time in your Google Account security settings. If you lose a device, revoke its app password.\r\n" +
            "One-Time Display: Google usually displays the app password only once. If you lose it, you'll need to generate a new one.";

        public frmEmailSetup()
        {
            InitializeComponent();
            // The tick handler reads cmbEmailAddress, which exists only after InitializeComponent,
            // so the timer is started after it.
            timerEmailSettings.Start();
            TopMost = true;

            // Each name gets a new panel; the name alone picks its size and dock side, with 7
            // pixels for the bottom, left and right edges and 29 for the top bar.
            List<string> panels = new List<string>() { "panelBottomBorder", "panelLeftBorder", "panelRightBorder", "panelTopBorder" };

            foreach (string panelName in panels)
            {
                Panel panel = new Panel();
                panel.Name = panelName;
                panel.Visible = true;
                panel.BackColor = appColors.lightLightGrayText;

                if (panel.Name == "panelBottomBorder")
                {
                    panel.Height = 7;
                    panel.Dock = DockStyle.Bottom;
                }

                if (panel.Name == "panelLeftBorder")
                {
                    panel.Width = 7;
                    panel.Dock = DockStyle.Left;
                }

                if (panel.Name == "panelRightBorder")
                {
                    panel.Width = 7;
                    panel.Dock = DockStyle.Right;
                }

                if (panel.Name == "panelTopBorder")
                {
                    panel.Height = 29;
                    panel.Dock = DockStyle.Top;
                    // Only the top panel gets the navy colour, the version label and the window
                    // buttons, so it acts as the title bar once the standard border is removed.
                    panel.BackColor = appColors.lightNavy2;
                    panel.Location = new Point(0, 0);
                    Label labelELNEBEXVersion = new Label()
                    {
                        Name = "labelELNEBEXVersion2",
                        Text = "TalneVik(ELNEBEX) ver. " + Helper.version_,
                        Location = new Point(3, 7),
                        AutoSize = true,
                        Size = new Size(263, 17),
                        Font = new Font(Helper.font_name, 10, FontStyle.Regular),
                        ForeColor = appColors.lightLightGrayText,
                    };

                    // Double-clicking the bar toggles maximised and normal, the same as the
                    // maximise button.
                    panel.DoubleClick += new System.EventHandler(this.panelMain_DoubleClick);

                    #region panelMainBorder buttons
                    Button buttonClose = new Button();
                    Button buttonMaximize = new Button();
                    Button buttonMinimize = new Button();

                    // 
                    // buttonClose
                    // 
                    buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                    buttonClose.BackColor = System.Drawing.Color.Red;
                    buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                    buttonClose.ForeColor = System.Drawing.Color.White;
                    // These fixed positions are only initial; they are recomputed from the panel
                    // width once the panel is docked.
                    buttonClose.Location = new System.Drawing.Point(816, 1);
                    buttonClose.Name = "buttonClose";
                    buttonClose.Size = new System.Drawing.Size(37, 26);
                    buttonClose.TabIndex = 2;
                    buttonClose.Text = "X";
                    buttonClose.UseVisualStyleBackColor = false;
                    buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
                    // 
                    // buttonMaximize
                    // 
                    buttonMaximize.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                    buttonMaximize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                    buttonMaximize.Location = new System.Drawing.Point(779, 1);
                    buttonMaximize.Name = "buttonMaximize";
                    buttonMaximize.Size = new System.Drawing.Size(37, 26);
                    buttonMaximize.TabIndex = 1;
                    buttonMaximize.Text = "[_]";
                    buttonMaximize.UseVisualStyleBackColor = true;
                    buttonMaximize.Click += new System.EventHandler(this.buttonMaximize_Click);
                    // 
                    // buttonMinimize
                    // 
                    buttonMinimize.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                    buttonMinimize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                    buttonMinimize.Location = new System.Drawing.Point(742, 1);
                    buttonMinimize.Name = "buttonMinimize";
                    buttonMinimize.Size = new System.Drawing.Size(37, 26);
                    buttonMinimize.TabIndex = 0;
                    buttonMinimize.Text = "--";
                    buttonMinimize.UseVisualStyleBackColor = true;
                    buttonMinimize.Click += new System.EventHandler(this.buttonMinimize_Click);

                    buttonClose.Visible = buttonMaximize.Visible = buttonMinimize.Visible = true;
                    #endregion

                    panel.Controls.Add(buttonClose);
                    panel.Controls.Add(buttonMaximize);
                    panel.Controls.Add(buttonMinimize);
                    panel.Controls.Add(labelELNEBEXVersion);

                    labelELNEBEXVersion.BringToFront();
                    labelELNEBEXVersion.Visible = true;

                    // The panel is added and docked before the buttons are placed, because
                    // panel.Width follows the form width only after docking.
                    this.Controls.Add(panel);
                    panel.BringToFront();

                    // The top panel and the form are both handed to
                    // moveControl.moveOtherWithMouse.
                    moveControl.moveOtherWithMouse(panel, this);

                    buttonClose.BringToFront();
                    buttonMaximize.BringToFront();
                    buttonMinimize.BringToFront();

                    // Buttons are laid out from the right edge, 37 pixels wide with a 3-pixel
                    // margin; for a panel width W, minimise starts at W-114, maximise at W-77 and
                    // close at W-40. The right anchor keeps them there when the form resizes.
                    buttonMinimize.Location = new Point((panel.Width - buttonClose.Width * 3) - 3, 1);
                    buttonMaximize.Location = new Point((panel.Width - buttonClose.Width * 2) - 3, 1);
                    buttonClose.Location = new Point((panel.Width - buttonClose.Width) - 3, 1);

                }
                else
                {
                    this.Controls.Add(panel);
                    panel.BringToFront();
                }
            }

            // The built-in border is removed last, so the four panels form the whole visible
            // frame.
            this.FormBorderStyle = FormBorderStyle.None;
        }

        #region formWindowMovingSizingMinMaxClose
        /// <summary>
        /// Toggles between maximised and normal; from a minimised state it maximises.
        /// </summary>
        void panelMain_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }
        void buttonMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
        void buttonMaximize_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }
        void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Runs on every timer tick. The local email shadows the static field and holds the box
        /// text as read at the start of the tick.
        /// </summary>
        private void timerEmailSettings_Tick(object sender, EventArgs e)
        {
            string email = cmbEmailAddress.Text;

            if (string.IsNullOrWhiteSpace(email))
            {
                // A blank box is refilled with the placeholder, but the check below still uses the
                // text read before this line; both blank and placeholder text make the box flash.
                cmbEmailAddress.Text = defaultEmail;
            }

            if (string.IsNullOrWhiteSpace(email) || email == defaultEmail)
            {
                time.controlFlasher(cmbEmailAddress, Helper.showFlasherColor1, Helper.showFlasherColor2, emailEmptyFlasher);
            }
        }

        /// <summary>
        /// Refills the address list from the carrier's company email list, then shows the static
        /// preset address and loads its stored settings.
        /// </summary>
        private void frmEmailSetup_Load(object sender, EventArgs e)
        {
            cmbEmailAddress.Items.Clear();
            cmbEmailAddress.Items.AddRange(Helper.carrier.Item4.companyEmailList.Select(a => a.email).ToArray());
            cmbEmailAddress.Text = frmEmailSetup.email;

            if (true)
            {
                // Matching ignores case and surrounding spaces, and only the first match is used,
                // so of two entries differing only in case, the earlier one in the list wins.
                List<emailClass> emailFindList = Helper.carrier.Item4.companyEmailList.Where(a => a.email.ToLower().Trim() == email.ToLower().Trim()).Select(a => a).ToList();

                if (emailFindList.Count > 0)
                {
                    txtEmailPassword.Text = emailFindList[0].emailCredentials;
                    txtEmailSMTP_Incoming.Text = emailFindList[0].emailIncomingSMTP;
                    txtEmailSMTP_Outgoing.Text = emailFindList[0].emailOutgoingSMTP;
                    txtEmailPortIncoming.Text = emailFindList[0].emailIncomingPort;
                    txtEmailPortOutgoing.Text = emailFindList[0].emailOutgoingPort;

                    if (string.IsNullOrWhiteSpace(txtEmailSMTP_Outgoing.Text))
                    {
                        // Builds a hint from the part after '@'; for a domain d the box shows
                        // "mail.d OR smtp.d". This step assumes the preset address contains '@'.
                        txtEmailSMTP_Outgoing.Text = "mail." + email.Split('@')[1] + " OR smtp." + email.Split('@')[1];
                    }
                }
            }
            // Runs after the fields are filled, so a Gmail incoming server loaded from the stored
            // entry also brings up the help text.
            checkEmailAddressForGmail();
            checkBoxUseGmailSettings.Visible = false;
            // The handler is attached in Load, after the checkbox is hidden; checking it
            // overwrites all four server and port boxes with the Gmail values.
            checkBoxUseGmailSettings.CheckedChanged += CheckBoxUseGmailSettings_CheckedChanged;
        }

        private void CheckBoxUseGmailSettings_CheckedChanged(object sender, EventArgs e)
        {
            txtEmailSMTP_Incoming.Text = "imap.gmail.com";
            txtEmailSMTP_Outgoing.Text = "smtp.gmail.com";
            txtEmailPortIncoming.Text = "993";
            txtEmailPortOutgoing.Text = "587";
        }

        /// <summary>
        /// Shared by the Gmail-defaults, add-address and save buttons; the sender decides the path.
        /// The Gmail path returns at once without touching the database.
        /// </summary>
        private void btnEmailSave_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn == buttonUseGmailSettings)
            {
                txtEmailSMTP_Incoming.Text = "imap.gmail.com";
                txtEmailSMTP_Outgoing.Text = "smtp.gmail.com";
                txtEmailPortIncoming.Text = "993";
                txtEmailPortOutgoing.Text = "587";
                checkEmailAddressForGmail();
                return;
            }

            // The address is trimmed and lower-cased for the lookup and the add path; an empty
            // value ends the click before any label or colour change.
            string typedEmail = cmbEmailAddress.Text.Trim().ToLower();
            if (string.IsNullOrWhiteSpace(typedEmail)) { return; }
            label7.Text = "Saving...";
            var ogBackColor = this.BackColor;
            // Single quotes are doubled so an apostrophe in the address or carrier key stays
            // inside the SQL string literal.
            string safeEmail = typedEmail.Replace("'", "''");
            // Loads the rows of this carrier whose lower-cased address equals the typed one; both
            // the add path and the full save path use this result.
            DataTable checkDB = getData.get_dt("SELECT *, LOWER(email) AS TestEmail FROM tblThisCoEmail WHERE MC_Number = '" + (Helper.carrier.Item1 + "").Replace("'", "''") + "' AND LOWER(email) = '" + safeEmail.ToLower() + "'");

            if (btn == buttonAddNewEmail)
            {
                // The button stays disabled until the completion handler below turns it back on.
                btn.Enabled = false;
                label7.Text = "Saving Email Only...";
                this.BackColor = Color.LightGreen;

                // A new row is written only if the text has '@', has no space and the DataTable
                // filter finds no row with that exact address; otherwise nothing is written, but
                // the refresh below still runs.
                if (!string.IsNullOrWhiteSpace(typedEmail) && typedEmail.Contains("@") && !typedEmail.Contains(" ") && checkDB.Select("email = '"+ safeEmail +"'").Count() < 1)
                {
                    // Values follow the column list order; the key column value is null and only
                    // the address, carrier key and user name are stored.
                    List<object> list = new List<object>() { null, typedEmail, Helper.carrier.Item1, time.getUserName() };

                    updateData.insertUpdateSQL("ThisCoEmailID,email,MC_Number,submittedBy",
                        "tblThisCoEmail",
                        "ThisCoEmailID",
                        list
                        );
                }

                // Called before the list is rebuilt from Helper.carrier.Item4.companyEmailList
                // below.
                Helper.get_carrier(Helper.carrier.Item1);
                BackgroundWorker bg2 = new BackgroundWorker();
                // The worker only waits three seconds; its completion handler restores the label,
                // background colour and button.
                bg2.DoWork += (s, ee) => { Thread.Sleep(3000); };
                bg2.RunWorkerCompleted += (s, ee) =>
                {
                    label7.Text = "Email Settings";
                    BackColor = ogBackColor;
                    btn.Enabled = true;
                };
                bg2.RunWorkerAsync();

                // The click handler does not return until the worker is done, but pumping messages
                // keeps the window responsive and lets the posted completion handler run first.
                while (bg2.IsBusy) { Application.DoEvents(); }

                cmbEmailAddress.Items.Clear();
                cmbEmailAddress.Items.AddRange(Helper.carrier.Item4.companyEmailList.Select(a => a.email).ToArray());
                // The list is rebuilt from the refreshed carrier data and the typed address is put
                // back as text.
                cmbEmailAddress.Text = typedEmail;

                return;
            }
            // The full save uses the raw box text for the address, not the trimmed lower-cased
            // copy used in the lookup.
            emailClass eclass = new emailClass()
            {
                email = cmbEmailAddress.Text,
                emailCredentials = txtEmailPassword.Text,
                emailIncomingSMTP = txtEmailSMTP_Incoming.Text,
                emailOutgoingSMTP = txtEmailSMTP_Outgoing.Text,
                emailIncomingPort = txtEmailPortIncoming.Text,
                emailOutgoingPort = txtEmailPortOutgoing.Text,
            };

            // Any text in isMissing is shown to the user and the save stops before anything is
            // disabled or written.
            if (!string.IsNullOrWhiteSpace(eclass.isMissing))
            {
                ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("Below is the missing or erroneous info\n\n" + eclass.isMissing, "EMAIL SETUP ERRORS");
                return;
            }

            this.BackColor = Color.LightGreen;
            btn.Enabled = false;

            object ThisCoEmailID = null;

            // With a matching row, its ThisCoEmailID is passed as the key value; otherwise the key
            // stays null, as in the add path.
            if (checkDB.Rows.Count > 0)
            {
                ThisCoEmailID = checkDB.Rows[0]["ThisCoEmailID"].ToString();
            }

            updateData.insertUpdateSQL("ThisCoEmailID,email,emailDomain,emailCredentials,emailIncomingSMTP,emailOutgoingSMTP,emailIncomingPort,emailOutgoingPort,MC_Number,submittedBy",
                "tblThisCoEmail",
                "ThisCoEmailID",
                new List<object>() {
                                                    ThisCoEmailID,
                                                    eclass.email,
                                                    eclass.email.Split('@')[1],
                                                    eclass.emailCredentials,
                                                    eclass.emailIncomingSMTP,
                                                    eclass.emailOutgoingSMTP,
                                                    eclass.emailIncomingPort,
                                                    eclass.emailOutgoingPort,
                                                    Helper.carrier.Item1,
                                                    time.getUserName()
                }
                );

            // Reloads the carrier by the same key after the write; the address list itself is not
            // rebuilt on this path.
            Helper.get_carrier(Helper.carrier.Item1);

            label7.Text = "Saved";
            BackgroundWorker bg = new BackgroundWorker();
            bg.DoWork += (s, ee) => { Thread.Sleep(3000); };
            bg.RunWorkerCompleted += (s, ee) =>
            {
                label7.Text = "Email Settings";
                BackColor = ogBackColor;
                btn.Enabled = true;
            };
            bg.RunWorkerAsync();

            // Same blocking three-second wait with message pumping as the add path, ending with
            // the label back to "Email Settings".
            while (bg.IsBusy) { Application.DoEvents(); }
        }

        private void btnEmailClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnTrainingPlay_Click(object sender, EventArgs e)
        {
            // The static video choice is assigned before the viewer form is built and shown.
            frmViewYoutube.youTubeVideo = new frmViewYoutube.SpecificYouTubeVideo() { VideoID = "MkLX85XU5rU", VideoTitle = "Setup Gmail App Password", IsSpecificVideo = true };
            var videoForm = new frmViewYoutube();
            videoForm.Show();
            videoForm.BringToFront();
            videoForm.TopMost = true;
        }

        private void btnTrainingExit_Click(object sender, EventArgs e)
        {
            // Sets the form to a fixed 635 by 689 size.
            this.Size = new Size(635, 689);
        }

        /// <summary>
        /// Loads the stored settings for the address now in the box, matching case-insensitively
        /// and ignoring surrounding spaces.
        /// </summary>
        private void cmbEmailAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            string emailFound = cmbEmailAddress.Text;
            List<emailClass> emailFindList = Helper.carrier.Item4.companyEmailList.Where(a => a.email.ToLower().Trim() == emailFound.ToLower().Trim()).Select(a => a).ToList();

            if (emailFindList.Count > 0)
            {
                txtEmailPassword.Text = emailFindList[0].emailCredentials;
                txtEmailSMTP_Incoming.Text = emailFindList[0].emailIncomingSMTP;
                txtEmailSMTP_Outgoing.Text = emailFindList[0].emailOutgoingSMTP;
                txtEmailPortIncoming.Text = emailFindList[0].emailIncomingPort;
                txtEmailPortOutgoing.Text = emailFindList[0].emailOutgoingPort;
            }
            else
            {
                // With no match only the password is cleared; the server and port boxes keep
                // whatever they held before.
                txtEmailPassword.Text = "";
            }

            // Gmail defaults fill only the boxes that are still blank, so values that were stored
            // or typed are kept.
            if (emailFound.ToLower().Trim().EndsWith("@gmail.com"))
            {
                if (string.IsNullOrWhiteSpace(txtEmailSMTP_Incoming.Text))
                {
                    txtEmailSMTP_Incoming.Text = "imap.gmail.com";
                }
                if (string.IsNullOrWhiteSpace(txtEmailSMTP_Outgoing.Text))
                {
                    txtEmailSMTP_Outgoing.Text = "smtp.gmail.com";
                }
                if (string.IsNullOrWhiteSpace(txtEmailPortIncoming.Text))
                {
                    txtEmailPortIncoming.Text = "993";
                }
                if (string.IsNullOrWhiteSpace(txtEmailPortOutgoing.Text))
                {
                    txtEmailPortOutgoing.Text = "587";
                }
            }
        }

        /// <summary>
        /// Text typed rather than picked is also looked up and checked for Gmail when the box loses
        /// focus.
        /// </summary>
        private void cmbEmailAddress_Leave(object sender, EventArgs e)
        {
            cmbEmailAddress_SelectedIndexChanged(this.cmbEmailAddress, null);
            checkEmailAddressForGmail();
        }

        string checkEmailAddressForGmail()
        {
            var emailAddressSelecetdText = cmbEmailAddress.Text?.Trim();
            var emailAddressSelecetdIncomingSMTP = txtEmailSMTP_Incoming.Text?.Trim();

            if (emailAddressSelecetdText.ToLower().Contains("@gmail.com") ||
                emailAddressSelecetdIncomingSMTP.ToLower().Contains("gmail")
                )
            {
                string youTubeLink = "https://www.youtube.com/watch?v=yMjutdwuUQQ";

                InstructionText =
                    "Create & use App Passwords\r\n" +
                    "Important Prerequisite:\r\n" +
                    "1. Go to your Google Account settings (myaccount.google.com).\r\n" +
                    "2. Ensure 2-Step Verification is active on your Google Account.\r\n" +
                    "3. Select the \"Security\" section from the left menu.\r\n" +
                    "4. Scroll down and find \"App Passwords\" under \"Signing in to Google.\"\r\n" +
                    "5. You may need to re-enter your Google Account password at this point.\r\n" +
                    "6. Under \"Select app,\" choose the application needing access e.g. ELNEBEX.\r\n" +
                    "7. Under \"Select device,\" choose the device you're using.\r\n" +
                    "8. Click the \"Generate\" button to create the app password.\r\n" +
                    "9. Carefully copy the 16-digit password displayed (no spaces).\r\n" +
                    "10. Use this generated password in the app instead of your regular Gmail password.";

                richTextBox2.Text = InstructionText;

                // InstructionText was just set to text beginning with "Create & use", so this test
                // is always true here and the video line is always put in front.
                if (!richTextBox2.Text.StartsWith("Youtube Setup Video: "))
                {
                    richTextBox2.Text = "Youtube Setup Video: " + youTubeLink + "\n\n" + richTextBox2.Text;
                }

                richTextBox2.Visible = true;
                // The help box is laid over the training panel at the same size and position.
                richTextBox2.Size = panelTraining.Size;
                richTextBox2.Location = panelTraining.Location;
                richTextBox2.BackColor = appColors.inputs_BackColor;

                // The phrases are separated by '|'. Some match the numbered list and others match
                // only the longer text this method replaces; each is passed to the formatter with
                // the bold font and case-sensitive matching.
                string head1 = "Create & use App Passwords|Enable 2-Step Verification|Manage your Google Account|Security|look for \"App Passwords.\"|Click on \"Select app\" and choose the application you're trying to use with Gmail (e.g., \"Mail,\" \"Calendar,\" \"Other\"). If your specific app isn't listed, choose \"Other\" and enter a custom name (e.g., \"ELNEBEX\").|Click the \"Generate\" button. |Google will create a 16-digit app password.|Copy the Password:|copy the 16-digit password displayed|Ensure 2-Step Verification is active on your Google Account|Select the \"Security\" section|Scroll down and find \"App Passwords\" under \"Signing in to Google.\"|Under \"Select app,\" choose the application needing access e.g. ELNEBEX|Click the \"Generate\" button to create the app password|1.|2.|3.|4.|5.|6.|7.|8.|9.|10.|Go to your Google Account settings (myaccount.google.com).";
                ELNEBEX.BusinessLogic.formats.format.formatRichTextBox(richTextBox2, head1.Split('|').ToList(), appColors.inputs_BackColor, appColors.inputs_ForeColor, new Font("Segoe UI", 11, FontStyle.Bold), RichTextBoxFinds.MatchCase);
            }
            else
            {
                // Hiding the box leaves its text and InstructionText unchanged.
                richTextBox2.Visible = false;
            }

            return "Done";
        }
    }
}
