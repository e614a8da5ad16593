/*
 * Composes and sends one email or one text message from a borderless window, a text being sent as
 * an email to the recipient's phone digits at the mail domain stored as their cell provider.
 * Callers set the static fields before opening the form. frmEmail_Load copies shared tables from
 * Helper, fills the sender, recipient, template and load lists, and passes the surviving
 * attachment paths to addRemoveAttachments, which keeps attachments_, emailAttachments and the
 * Syncfusion grid in step. On the text tab, template placeholders of the form <<Name>> are filled
 * by get_Load_Text_Message from the load, driver, truck, trailer and maintenance tables. Both send
 * buttons copy the field values first, then call emailDataFunction off the UI thread, through
 * Outlook or Gmail, while a 50 ms timer keeps the heading, dependent visibility and flashing
 * prompts current.
 */
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.classes;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.Files;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.DataAccess;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmEmail : Form
    {

        /// <summary>
        /// Read once by frmEmail_Load: when true the form opens on the Send Text tab, and the flag
        /// is reset there, so the next opening starts on the email tab unless a caller sets it
        /// again.
        /// </summary>
        public static bool openTexter = false;

        /// <summary>
        /// Static inputs that callers fill before creating the form and that frmEmail_Load copies
        /// into the email fields. Being static, they outlive each form instance, so values left
        /// from one use are shown the next time unless a caller overwrites them. The send handler
        /// declares locals with the same names, so sending reads the on-screen fields and leaves
        /// these unchanged.
        /// </summary>
        public static List<string> emailTo = new List<string>();
        public static string emailFrom = "";
        public static List<string> emailCC = new List<string>();
        public static List<string> emailBCC = new List<string>();
        public static string emailSubject = "";
        /// <summary>
        /// Attachment paths for the next opening; frmEmail_Load may replace it with prefix-stripped
        /// paths, and addRemoveAttachments rewrites it after every change so it matches the grid.
        /// </summary>
        public static List<string> emailAttachments = new List<string>();
        public static string emailMessage = "";
        public static string emailCompanyCaption = "";
        /// <summary>
        /// Reset to true at the start of every email send and set to false only when Gmail is
        /// chosen but no stored credential matches the sender; in that case the send stops and
        /// setup is offered.
        /// </summary>
        public static bool isEmailSenderSetup = false;
        /// <summary>
        /// Load used by getText_Data whenever the load combo reads "Current", which
        /// CmbSendTextTo_SelectedIndexChanged writes when the typed load is blank or unknown.
        /// </summary>
        public static string emailLoadNumber = "";

        /// <summary>
        /// Provider name to domain text, built from tblCellProviders in frmEmail_Load; the names
        /// fill cmbSendTextSelectProvider. A value may hold the word "number", which the provider
        /// handler swaps for the recipient's digits. ToDictionary throws on a repeated provider
        /// name, which ends the rest of the load step.
        /// </summary>
        Dictionary<string, string> cellProviders = new Dictionary<string, string>();
        /// <summary>
        /// Template name to template body, built by openTextMessageDialogue from tblListItems rows
        /// of category TextMessageTemplate; the names fill the message combo.
        /// </summary>
        Dictionary<string, string> textMsgTemplates = new Dictionary<string, string>();

        /// <summary>
        /// Shared tables taken from Helper at load: loads, drivers, staff, trucks, trailers and
        /// maintenance rows feed the recipient list, the placeholder values and the provider
        /// checks. Drivers and staff are taken again after a provider is saved.
        /// </summary>
        DataTable master_Drivers = new DataTable();
        DataTable master_Staff = new DataTable();
        DataTable master_DT = new DataTable();
        DataTable master_Trucks = new DataTable();
        DataTable master_Trailers = new DataTable();
        DataTable master_TruckMaintenance = new DataTable();

        DataTable master_TemplatesTexts = new DataTable();

        string prior_message = "";

        string phoneTextRegEx = @"\d{10}@[A-Za-z0-9_\-\.]+.\w+";

        /// <summary>
        /// Current attachment rows. addRemoveAttachments assigns this list and binds it to the
        /// grid; the email send reads it back from the grid's DataSource.
        /// </summary>
        private List<EMAIL_ATTACHMENTS> attachments_ = new List<EMAIL_ATTACHMENTS>();

        /// <summary>
        /// Ticks since the form opened, used to show the install notice for 200 ticks and then
        /// pinned at 200 so the notice stays hidden.
        /// </summary>
        private int noticeFlasherTimeFrame = 0;
        /// <summary>
        /// Phase values handed to time.controlFlasher and replaced by its return value for the next
        /// tick; checkBoxFlasher drives the option controls and multiControlFlasher drives the
        /// inputs and send buttons.
        /// </summary>
        private double checkBoxFlasher = 0;
        private double multiControlFlasher = 0;
        private double multiEmailFlasher = 0;
        private double multiDateFlasher = 0;
        private double multiAcceptFlasher = 0;

        public frmEmail()
        {
            // InitializeComponent must run first, since every following step changes controls it
            // creates.
            InitializeComponent();

            // Started in the constructor, so ticks arrive whenever messages are processed from
            // here on; each tick reads Helper.master_Drivers and the controls, never the per-form
            // tables set in Load.
            timerEmailText.Start();

            // The six send and exit buttons get the app's navy background with light text; the
            // timer later treats that pair of colours as a send button's resting state.
            List<Button> buttons = new List<Button>();

            buttons.Add(btnSendTextSaveProvider);
            buttons.Add(btnSendTextUpdateProvider);
            buttons.Add(btnSendTextSendText);
            buttons.Add(btnSendTextExit);
            buttons.Add(btnSendEmailSendEmail);
            buttons.Add(btnSendEmailExit);

            foreach (Button b in buttons)
            {
                b.BackColor = appColors.lightNavy2;
                b.ForeColor = appColors.lightLightGrayText;
            }


            this.TopMost = true;

            // Both "sent" notices start hidden; the send handlers show them and hide them again
            // after a few seconds.
            lblSentViaOutlookText.Visible = lblSentViaOutlook.Visible = false;



            // Four docked panels stand in for the system frame, which is removed at the end of the
            // constructor: 7-pixel strips at the bottom, left and right, and a 29-pixel navy title
            // bar at the top that carries the version label and the window buttons.
            List<string> panelNames = new List<string>();

            panelNames.Add("panelBottomBorder");
            panelNames.Add("panelLeftBorder");
            panelNames.Add("panelRightBorder");
            panelNames.Add("panelTopBorder");

            foreach (string panelName in panelNames)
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

                    panel.BackColor = appColors.lightNavy2;

                    panel.Location = new Point(0, 0);

                    Label labelDragPanel = new Label();

                    labelDragPanel.Name = "labelELNEBEXVersion2";
                    // The title shows the program version from Helper.version_.
                    labelDragPanel.Text = "TalneVik(ELNEBEX) ver. " + Helper.version_; ;
                    labelDragPanel.Location = new Point(3, 7);
                    labelDragPanel.AutoSize = true;
                    labelDragPanel.Size = new Size(263, 17);
                    labelDragPanel.Font = new Font(Helper.font_name, 10f, FontStyle.Regular);
                    labelDragPanel.ForeColor = appColors.lightLightGrayText;

                    // Double-clicking the title bar toggles between maximized and normal, as the
                    // maximize button does.
                    panel.DoubleClick += new System.EventHandler(panelMain_DoubleClick);

                    Button buttonClose = new Button();
                    Button buttonMaximize = new Button();
                    Button buttonMinimize = new Button();

                    buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonClose.BackColor = Color.Red;
                    buttonClose.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
                    buttonClose.ForeColor = Color.White;
                    // These starting positions are overwritten below, once the panel is docked and
                    // its width is known.
                    buttonClose.Location = new Point(816, 1);
                    buttonClose.Name = "buttonClose";
                    buttonClose.Size = new Size(37, 26);
                    buttonClose.TabIndex = 2;
                    buttonClose.Text = "X";
                    buttonClose.UseVisualStyleBackColor = false;

                    buttonClose.Click += new EventHandler(buttonClose_Click);

                    buttonMaximize.Anchor = AnchorStyles.Top | AnchorStyles.Right;

                    buttonMaximize.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
                    buttonMaximize.Location = new Point(779, 1);
                    buttonMaximize.Name = "buttonMaximize";
                    buttonMaximize.Size = new Size(37, 26);
                    buttonMaximize.TabIndex = 1;
                    buttonMaximize.Text = "[_]";
                    buttonMaximize.UseVisualStyleBackColor = true;

                    buttonMaximize.Click += new EventHandler(buttonMaximize_Click);

                    buttonMinimize.Anchor = AnchorStyles.Top | AnchorStyles.Right;

                    buttonMinimize.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
                    buttonMinimize.Location = new Point(742, 1);
                    buttonMinimize.Name = "buttonMinimize";
                    buttonMinimize.Size = new Size(37, 26);
                    buttonMinimize.TabIndex = 0;
                    buttonMinimize.Text = "--";
                    buttonMinimize.UseVisualStyleBackColor = true;

                    buttonMinimize.Click += new EventHandler(buttonMinimize_Click);


                    buttonClose.Visible = buttonMaximize.Visible = buttonMinimize.Visible = true;

                    panel.Controls.Add(buttonClose);
                    panel.Controls.Add(buttonMaximize);
                    panel.Controls.Add(buttonMinimize);

                    panel.Controls.Add(labelDragPanel);
                    labelDragPanel.BringToFront();
                    labelDragPanel.Visible = true;

                    this.Controls.Add(panel);

                    // Bringing each docked panel to the front keeps it above the designer
                    // controls, which sit at fixed positions near the edges.
                    panel.BringToFront();

                    moveControl.moveOtherWithMouse(panel, this);

                    buttonClose.BringToFront();
                    buttonMaximize.BringToFront();
                    buttonMinimize.BringToFront();

                    // Buttons are laid out right to left from the panel's current width, 3 pixels
                    // from the edge. For a 656-pixel-wide panel and 37-pixel buttons: minimize at
                    // 656 − 111 − 3 = 542, maximize at 579, close at 616. The Top|Right anchor
                    // keeps that gap when the form is resized.
                    buttonMinimize.Location = new Point(panel.Width - (buttonClose.Width * 3) - 3, 1);
                    buttonMaximize.Location = new Point(panel.Width - (buttonClose.Width * 2) - 3, 1);
                    buttonClose.Location = new Point(panel.Width - (buttonClose.Width) - 3, 1);

                }
                else
                {
                    this.Controls.Add(panel);
                    panel.BringToFront();

                }

            }

            // With the border removed, the form has no system caption, so the title-bar buttons
            // and double-click are the only window controls.
            this.FormBorderStyle = FormBorderStyle.None;

        }

        private void panelMain_DoubleClick(object sender, EventArgs e)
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

        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void buttonMaximize_Click(object sender, EventArgs e)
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

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmEmail_Load(object sender, EventArgs e)
        {
            // There is no catch: an exception in any step skips the rest of the try and is still
            // raised after the finally block has run, so the text-tab lists are filled even when
            // the email side failed.
            try
            {
                master_Drivers = Helper.master_Drivers;
                master_Staff = Helper.master_Dispatchers;

                master_DT = Helper.master_Loads;

                master_Trucks = Helper.master_Trucks;
                master_Trailers = Helper.master_Trailers;
                master_TruckMaintenance = Helper.master_TruckMaintenance;

                // Template names and bodies for the text tab; openTextMessageDialogue turns them
                // into textMsgTemplates.
                master_TemplatesTexts = getData.get_dt("SELECT ListItem,Description FROM tblListItems WHERE Category = 'TextMessageTemplate'");

                // Company addresses sorted alphabetically fill both From combos; each send handler
                // requires the From text to be one of these exact items.
                List<string> companyEmails = Helper.carrier.Item4.companyEmailList.OrderBy(a => a.email).Select(a => a.email).ToList();

                DataTable cellProvidersDT = getData.get_dt("SELECT * FROM tblCellProviders"); ;

                cellProviders = cellProvidersDT.AsEnumerable().Select(dr => new { cellCompany = dr["cellCompany"].ToString(), cellDomain = dr["cellDomain"].ToString() }).ToDictionary(a => a.cellCompany, b => b.cellDomain);
                
                cmbSendTextSelectProvider.Items.Clear();
                cmbSendTextSelectProvider.Items.AddRange(cellProviders.Keys.ToArray());

                List<string> fileAttachments_ = new List<string>();

                // Pattern that matches the carrier value Item1, a hyphen, one of the listed
                // numbers and a hyphen. Each match is removed from every pending path, and only
                // paths that then name an existing file are kept. With Item1 "X",
                // "C:\docs\X-1005-a.pdf" becomes "C:\docs\a.pdf".
                string regEx = "(" + Helper.carrier.Item1 + ")+\\-(" + "1001|1002|1003|1004|1005|1006|1007|1008|1009|1010|1011|1012|1013|1014|1015|1016|1017|1018|1019|1020|1021|1022|1023|1024|1025|1026|1027|1028|1029|1030|1031" + ")+\\-";

                foreach (string str in emailAttachments)
                {
                    string output = Regex.Replace(str, regEx, "");

                    if (File.Exists(output))
                    {
                        fileAttachments_.Add(output);
                    }

                }

                // If none of the stripped paths exists, the original list stays, and
                // addRemoveAttachments below then keeps only those originals that exist
                // themselves.
                if (fileAttachments_.Count > 0)
                {
                    emailAttachments = fileAttachments_;
                }

                cmbSendEmailFrom.Items.Clear();
                cmbSendEmailFrom.Items.AddRange(companyEmails.ToArray());

                cmbSendTextFrom.Items.Clear();
                cmbSendTextFrom.Items.AddRange(companyEmails.ToArray());

                // With no recipients, or a blank first one, the To box shows a prompt instead. The
                // prompt has no "@", so the timer keeps the To box flashing until a real address
                // is typed.
                rtxtSendEmailTo.Text = emailTo.Count > 0 && emailTo[0] != "" ? String.Join(",", emailTo.ToArray()) : "Enter valid reciepient"; ;
                rtxtSendEmailSubject.Text = emailSubject;
                rtxtSendEmailMessage.Text = emailMessage;
                cmbSendEmailFrom.Text = "";
                // The sender is matched ignoring case and surrounding spaces, then shown in the
                // list's own spelling, so the exact-match checks at send time pass. With no match
                // the From box stays empty and Send does nothing.
                string emailFrom_ = companyEmails.Where(a => a?.ToLower().Trim() == emailFrom?.ToLower().Trim()).FirstOrDefault();
                if (emailFrom_ != null)
                {
                    cmbSendEmailFrom.Text = emailFrom_;
                }
                rtxtSendEmailSignature.Text = emailCompanyCaption;

                rtxtSendEmailBCC.Text = emailBCC.Count > 0 ? String.Join(",", emailBCC.ToArray()) : "";
                rtxtSendEmailCC.Text = emailCC.Count > 0 ? String.Join(",", emailCC.ToArray()) : "";

                // Loads the pending attachments into the Syncfusion grid and sets the size label.
                addRemoveAttachments(emailAttachments);

                // The standard grid stays hidden; addRemoveAttachments places the Syncfusion grid
                // at the list view's position and size instead.
                this.dataGridViewAttachments.Visible = false;

                cmbSendTextLoadNumber.Items.Clear();
                // The load combo offers every load number in the loads table; typing one and
                // leaving the box fills the text message.
                cmbSendTextLoadNumber.Items.AddRange(master_DT.AsEnumerable().Select(dr => dr["LoadNumber"].ToString()).ToArray());
            }
            finally
            {

                // Runs even if the try failed, so templates and recipients are still offered.
                openTextMessageDialogue();

                // label1 names the tab in use; the timer keeps its text current.
                label1.Visible = true;

                if (openTexter)
                {
                    openTexter = false;
                    tabControl3.SelectTab("tpgSendText");
                }

                // If any company address on gmail.com has stored credentials, Gmail is
                // preselected. This affects both send buttons and hides the view-before-sending
                // option.
                var gmailCredentials = Helper.carrier.Item4.companyEmailList.Where(a => a.email.ToLower().Contains("gmail.com") && !String.IsNullOrWhiteSpace(a.emailCredentials)).Select(a => a.emailCredentials).ToList();

                if (gmailCredentials.Count > 0)
                {
                    rbtnUseGmail.Checked = true;
                }
            }
        }

        private void btnSetupEmail_Click(object sender, EventArgs e)
        {
            // The setup form reads the address from its static field, so the field is set before
            // the form is created; ShowDialog blocks until that form closes.
            frmEmailSetup.email = cmbSendEmailFrom.Text;

            frmEmailSetup myForm = new frmEmailSetup();
            myForm.ShowDialog();
            myForm.StartPosition = FormStartPosition.CenterScreen;
        }

        private void checkBoxEmailAllDrivers_CheckedChanged(object sender, EventArgs e)
        {
            // The handler detaches itself while it may uncheck the box, so that uncheck does not
            // re-enter the handler and ask again; it reattaches before returning.
            checkBoxEmailAllDrivers.CheckedChanged -= new System.EventHandler(this.checkBoxEmailAllDrivers_CheckedChanged);

            if (checkBoxEmailAllDrivers.Checked)
            {
                var response = showAlert.confirmActionWithResponseData("ALL DRIVERS", "EMAIL ALL DRIVERS", "Do you wish to email all the drivers?", "Type 'ALL DRIVERS' here, to proceed");

                // Any answer other than "Yes" unchecks the box, so sending to all drivers needs
                // the typed confirmation.
                if (response.answer_ != "Yes")
                {
                    checkBoxEmailAllDrivers.Checked = false;
                }


            }

            checkBoxEmailAllDrivers.CheckedChanged += new System.EventHandler(this.checkBoxEmailAllDrivers_CheckedChanged);
        }

        private async void btnSendEmailSendEmail_Click(object sender, EventArgs e)
        {

            // The grid's data source holds the attachment list, since the grid's remove cells and
            // drops change it.
            attachments_ = sfDataGridViewAttachments.DataSource as List<EMAIL_ATTACHMENTS>;

            // Every control value is copied into a local before the awaited Task.Run, so the
            // background code never reads controls.
            bool SendToAllDrivers = checkBoxEmailAllDrivers.Checked;

            string emailSendFrom;
            string emailPassword = "";

            // These locals hide the static fields of the same names, so the statics keep the
            // values the form opened with.
            List<string> emailTo;
            List<string> emailCC;
            List<string> emailBCC;

            string emailSubject;
            string emailMessage;
            string emailSignature;

            string displayOrSend;
            string sendVia = "Outlook";

            isEmailSenderSetup = true;

            if (String.IsNullOrWhiteSpace(cmbSendEmailFrom.Text))
            {
                return;
            }

            // Items.Contains compares exact strings, so text that differs from a company address
            // only in case is refused.
            if (!cmbSendEmailFrom.Items.Contains(cmbSendEmailFrom.Text))
            {
                showAlert.msg_Info("This email is not setup to be a sending email", "EMAIL NOT SETUP");
                return;
            }

            emailSendFrom = cmbSendEmailFrom.Text;

            // Fields are split on commas without trimming: "first, second" gives "first" and "
            // second", and an empty CC or BCC box gives one empty entry. The lists go to
            // emailDataFunction unchanged.
            emailTo = rtxtSendEmailTo.Text.Split(',').ToList();
            emailCC = rtxtSendEmailCC.Text.Split(',').ToList();
            emailBCC = rtxtSendEmailBCC.Text.Split(',').ToList();

            emailSubject = rtxtSendEmailSubject.Text;
            emailMessage = rtxtSendEmailMessage.Text;
            emailSignature = rtxtSendEmailSignature.Text;

            // Display or Send, chosen by the view-before-sending checkbox, is passed to
            // emailDataFunction; that checkbox is visible only while Outlook is selected.
            displayOrSend = cbxSendEmailViewMessageBefore.Checked ? "Display" : "Send";

            sendVia = "Outlook";

            // Company entries for the chosen sender that have stored credentials, matched ignoring
            // case and surrounding spaces.
            var user = Helper.carrier.Item4.companyEmailList.Where(a => a.email.ToLower().Trim() == emailSendFrom.ToLower().Trim() && !String.IsNullOrWhiteSpace(a.emailCredentials)).Select(a => a).ToList();

            bool useGmailSendAndReceive = false;



            if (user.Count > 0)
            {
                // True when the first such entry's incoming or outgoing server name contains
                // "gmail"; with no entries it stays false.
                useGmailSendAndReceive = user.Where(cred => cred != null)
                                             .Select(cred => new { cred = cred, sender_ = cred.emailOutgoingSMTP })
                                             .Select(a => new { a = a, domainReceiver = a.cred.emailIncomingSMTP })
                                       .Select(a => new { a = a, IsGmail = a.domainReceiver.ToLower().Contains("gmail") || a.a.sender_.ToLower().Contains("gmail") })
                                       .Select(a => a.IsGmail).FirstOrDefault();

                // The stored credential of the first matching entry is used as the Gmail password.
                emailPassword = user.FirstOrDefault()?.emailCredentials;

            }

            // Gmail is used when its button is checked or when the sender's stored servers are
            // Gmail ones, even with Outlook selected. With Gmail chosen, an empty password marks
            // the sender as not set up. A sender without credentials yields no entries above, so
            // only the Gmail button can lead here, and it then fails the setup check.
            if (rbtnUseGmail.Checked || useGmailSendAndReceive)
            {
                sendVia = "Gmail";

                if (String.IsNullOrWhiteSpace(emailPassword))
                {
                    isEmailSenderSetup = false;
                }
            }

            if (!isEmailSenderSetup && sendVia == "Gmail")
            {
                showAlert.msg_Info("The email address:\n " + emailSendFrom + " \nis not setup for ELNEBEX use. \nPlease complete the setup before you proceed", "GMAIL EMAIL SETUP IS REQUIRED");

                // After the setup form closes the handler still returns, so the user presses Send
                // again to use the new setup.
                if (showAlert.confirmActionWithResponseData("YES", "EMAIL SETUP", "Do you wish to complete this email setup?", "Type 'YES' here, to proceed").answer_ == "Yes")
                {
                    frmEmailSetup.email = emailSendFrom;

                    frmEmailSetup myForm = new frmEmailSetup();
                    myForm.ShowDialog();


                }

                return;
            }

            List<string> atachs = attachments_.Select(a => a.file_path).ToList();

            // Shown before the await, so the user sees progress while the send runs.
            lblSentViaOutlook.Text = "Sending email...";
            lblSentViaOutlook.Visible = true;

            // await returns to the UI thread, so the labels below are set directly once every
            // message has been handed over.
            await Task.Run(() =>
            {
                // By default there is one send to the whole To list.
                List<List<string>> emailsTo = new List<List<string>> { emailTo };

                // Active drivers that have an address. Grouping uses the address as stored and
                // lowercasing comes after, so two spellings that differ only in case both remain
                // as the same lowercased address.
                List<string> allDriverEmails = ELNEBEX.Helper.master_DriverList.Where(a => a.isActive == true && !String.IsNullOrWhiteSpace(a.EmailAddress)).GroupBy(a => a.EmailAddress).Select(a => a.Key.ToLower()).ToList();

                // Sending to all drivers ignores the typed To list and makes one single-recipient
                // send per driver, each with the same CC, BCC, subject, body and attachments.
                // Three active drivers give three sends, and CC and BCC receive all three.
                if (SendToAllDrivers)
                {
                    emailsTo = new List<List<string>>();

                    // Add each string as a separate list
                    foreach (var emailTo_ in allDriverEmails)
                    {
                        if (!String.IsNullOrWhiteSpace(emailTo_))
                        {
                            emailsTo.Add(new List<string> { emailTo_ });
                        }
                    }
                }



                foreach (var emailTo_ in emailsTo)
                {
                    // One emailDataFunction per recipient list does the sending, with the
                    // signature after a blank line. Its status is not read here, so the notice
                    // below depends only on the chosen route.
                    emailDataFunction eta = new emailDataFunction(emailSendFrom, emailTo_, emailCC, emailBCC, emailSubject, emailMessage + "\n\n" + emailSignature, true, atachs, displayOrSend,

                   sendVia, emailPassword);

                }
            });

            // For Outlook the notice reminds the user to finish the message in Outlook; any other
            // route reports the message as sent.
            string outlookMessage = "Message sent!!!";
            if (sendVia == "Outlook")
            {
                outlookMessage = "Message sent to Outlook.\nPlease make sure that the process is complete on Outlook";
            }
            lblSentViaOutlook.Text = outlookMessage;
            lblSentViaOutlook.Visible = true;

            // A worker sleeps 5 seconds, then its completion hides the notice on the UI thread.
            // The loop pumps messages meanwhile, so the handler returns only after about 5 seconds
            // while the window stays responsive.
            System.ComponentModel.BackgroundWorker bgSentViaOutlook = new BackgroundWorker();

            bgSentViaOutlook.DoWork += (ss, see) =>
            {
                Thread.Sleep(5000);
            };

            bgSentViaOutlook.RunWorkerCompleted += (ss, see) =>
            {
                lblSentViaOutlook.Visible = false;
            };

            bgSentViaOutlook.RunWorkerAsync();

            while (bgSentViaOutlook.IsBusy)
            {
                Application.DoEvents();
            }

            Task.Delay(3000);
            // Only a Gmail send closes the form; after Outlook it stays open.
            if (outlookMessage == "Message sent!!!" && sendVia != "Outlook")
            {
                this.Close();
            }

        }

        private void openTextMessageDialogue()
        {

            // Template names become the message list. A repeated name makes ToDictionary throw,
            // and because this runs in Load's finally, that exception leaves Load.
            textMsgTemplates = master_TemplatesTexts.AsEnumerable().
                Select(drr => new { tName = drr["ListItem"].ToString(), tText = drr["Description"].ToString() }).
                ToDictionary(a => a.tName, b => b.tText);

            cmbSendTextSelectMessage.Items.Clear();
            cmbSendTextSelectMessage.Items.AddRange(textMsgTemplates.Keys.ToArray());

            // Each recipient entry is the phone as given by format.phoneFormat, the role, the
            // staff or driver number and the name, joined by two spaces, e.g. "<phone>  Driver  12
            // <name>". Later handlers depend on this layout: collapsing double spaces and
            // splitting on spaces gives the phone at [0], the role at [1] and the number at [2].
            var drivers = master_Drivers.AsEnumerable()
                .OrderBy(dr => dr["FullName"].ToString())
                .Select(dr => String.Join("  ",
                new string[] {
                    format.phoneFormat.Invoke(dr["CellPhone"].ToString()),"Driver",dr["DriverNumber"].ToString(),
                        dr["FullName"].ToString()??""
                })).ToList();

            var dispatchers = master_Staff.AsEnumerable()
                .OrderBy(dr => dr["sFirstName"].ToString())
                .Select(dr => String.Join("  ",
                new string[] {
                    format.phoneFormat.Invoke(dr["sPhone"].ToString()),"Dispatcher",dr["sStaffNumber"].ToString() ,
                        dr["sFirstName"].ToString() +" "+ dr["sLastName"].ToString()
                })).ToList();

            // Dispatchers, sorted by first name, come before drivers, sorted by full name.
            var allSearchPerson = dispatchers.ToList();
            allSearchPerson.AddRange(drivers.ToArray());

            cmbSendTextTo.Items.Clear();
            cmbSendTextTo.Items.AddRange(allSearchPerson.ToArray());
        }

        /// <summary>
        /// Fills a template's &lt;&lt;Name&gt;&gt; placeholders from the load with this number and
        /// its driver, truck and trailer rows. It returns an empty string when no load has that
        /// number, which getText_Data then shows as an empty message.
        /// </summary>
        public string get_Load_Text_Message(string LoadNumber_for_Data, string input_template_message)
        {
            DataRow[] rows_loads = master_DT.Select("LoadNumber = '" + LoadNumber_for_Data + "'");

            if (rows_loads.Count() > 0)
            {
                // Each zip code is the first run of five digits in its address, so "City, ST
                // 62704" gives "62704", but an address starting with a five-digit street number
                // gives that number.
                string pickUpZipCode = Regex.Match(rows_loads[0]["Stop1"].ToString(), @"\d{5}").Value;
                string zip_code = Regex.Match(rows_loads[0]["LoadLastStopAddress"].ToString(), @"\d{5}").Value;


                string pickup_date = "";
                string pickup_time = "";
                string delivery_date = "";
                string delivery_time = "";

                // Each date or time is formatted on its own; a value the formatter rejects leaves
                // that placeholder empty instead of failing the whole message.
                try
                {
                    pickup_date = format.dateFormat_to_display(rows_loads[0]["LoadDate"].ToString());
                }
                catch { }

                try
                {
                    pickup_time = format.timeFormat_to_display(rows_loads[0]["LoadTime"].ToString());
                }
                catch { }

                try
                {
                    delivery_date = format.dateFormat_to_display(rows_loads[0]["LoadLastStopDate"].ToString());
                }
                catch { }

                try
                {
                    delivery_time = format.timeFormat_to_display(rows_loads[0]["LoadLastStopTime"].ToString());
                }
                catch { }


                string load_number = LoadNumber_for_Data;
                string driver_number = rows_loads[0]["LoadDriver1"].ToString();
                string truck_number = rows_loads[0]["LoadTruck"].ToString();
                string trailer_number = rows_loads[0]["LoadTrailer"].ToString();

                // Maintenance rows for the truck are fetched three ways: earliest next-service
                // date first, highest odometer first and latest service date first. Each lookup
                // uses only row [0].
                DataRow[] rows_Truck = master_Trucks.Select("TrNumber = '" + truck_number + "'");
                DataRow[] rows_Trailer = master_Trailers.Select("TrailNumber = '" + trailer_number + "'");
                DataRow[] rows_drivers = master_Drivers.Select("DriverNumber = '" + driver_number + "'");
                DataRow[] rows_TruckMaintenance_Service = master_TruckMaintenance.Select("Truck_Number = '" + truck_number + "'", "Next_Service_Date ASC");
                DataRow[] rows_TruckMaintenance_LastMilage = master_TruckMaintenance.Select("Truck_Number = '" + truck_number + "'", "Odometer DESC");
                DataRow[] rows_TruckMaintenance_LastServiceDate = master_TruckMaintenance.Select("Truck_Number = '" + truck_number + "'", "Date DESC");

                // These defaults are not dates, so their days-to-expiry values below stay 0.
                string DL_expiry_date = "NO DATE SETUP";
                string DL_medicalCard_expiry_date = "NO DATE SETUP";
                string truck_expiry_date = "NO DATE SETUP";
                string trailer_expiry_date = "NO DATE SETUP";

                if (rows_drivers.Count() > 0)
                {
                    DL_expiry_date = format.dateFormat_to_display(rows_drivers[0]["ExpDate"].ToString());
                    DL_medicalCard_expiry_date = format.dateFormat_to_display(rows_drivers[0]["MedicalCardExpDate"].ToString());
                }

                if (rows_Truck.Count() > 0)
                {
                    truck_expiry_date = format.dateFormat_to_display(rows_Truck[0]["TrExpDate"].ToString());

                }

                if (rows_Trailer.Count() > 0)
                {
                    trailer_expiry_date = format.dateFormat_to_display(rows_Trailer[0]["TrailRegExpDate"].ToString());
                }

                string service_date = "NO SCHEDULED DATE";
                string last_odometer = "0";
                string last_service_date = "NOT RECORDED";

                if (rows_TruckMaintenance_Service.Count() > 0)
                {
                    service_date = format.dateFormat_to_display(rows_TruckMaintenance_Service[0]["Next_Service_Date"].ToString());
                }

                if (rows_TruckMaintenance_LastMilage.Count() > 0)
                {
                    last_odometer = rows_TruckMaintenance_LastMilage[0]["Odometer"].ToString();
                }

                if (rows_TruckMaintenance_LastServiceDate.Count() > 0)
                {
                    // The last service date uses the database format because it goes into the
                    // Select filter below, where it is compared with LoadDate.
                    last_service_date = format.dateFormat_to_db(rows_TruckMaintenance_LastServiceDate[0]["Date"].ToString());
                }

                // Loads on this truck since the last service; with no service recorded, the filter
                // becomes "LoadDate IS NULL". Their mapped and deadhead miles are added to the
                // last odometer reading.
                DataRow[] rows_DT_For_Miles_Left = master_DT.Select("LoadTruck = '" + truck_number + "' AND LoadDate " + (last_service_date == "NOT RECORDED" ? "IS NULL" : " >= '" + last_service_date + "'"), "LoadDate ASC");

                // Example: a last odometer of 150000 and two loads since the service, with 1200 +
                // 300 and 1800 + 200 miles, give 153500.
                double odometer_calculated_from_loads = new formatMy(last_odometer, 2, 2).DoubleDouble;

                foreach (var milesRow in rows_DT_For_Miles_Left)
                {
                    odometer_calculated_from_loads += new formatMy(milesRow["LoadMappedMileage"].ToString(), 2, 2).DoubleDouble;
                    odometer_calculated_from_loads += new formatMy(milesRow["LoadMappedDeadHeadMileage"].ToString(), 2, 2).DoubleDouble;
                }

                double DLDaysToExpiry = 0.0;
                double DLMedDaysToExpiry = 0.0;
                double TruckDaysToExpiry = 0.0;
                double TrailerDaysToExpiry = 0.0;

                double truckMilesToNextService = 0.0;
                double truckOdometerNextService = 0.0;

                // Days from today to each expiry: an expiry ten days ahead gives 10, a past one
                // gives a negative number, and a value that is not a date leaves 0.
                try { DLDaysToExpiry = (DateTime.Parse(DL_expiry_date) - DateTime.Today).TotalDays; } catch { }
                try { DLMedDaysToExpiry = (DateTime.Parse(DL_medicalCard_expiry_date) - DateTime.Today).TotalDays; } catch { }
                try { TruckDaysToExpiry = (DateTime.Parse(truck_expiry_date) - DateTime.Today).TotalDays; } catch { }
                try { TrailerDaysToExpiry = (DateTime.Parse(trailer_expiry_date) - DateTime.Today).TotalDays; } catch { }

                // The next service is due 12000 miles after the last recorded odometer. Continuing
                // the example: 150000 + 12000 = 162000, and 162000 − 153500 = 8500 miles to go.
                // With no maintenance rows last_odometer is "0", so the next service falls at
                // 12000.
                try { truckOdometerNextService = Double.Parse(last_odometer) + 12000; } catch { }
                try { truckMilesToNextService = truckOdometerNextService - odometer_calculated_from_loads; } catch { }




                // Placeholders and values are paired by index. Each key in turn has every
                // occurrence replaced with its value's ToString, and keys are case-sensitive.
                List<string> keys_ = new List<string>();
                List<Object> replacements_ = new List<Object>();

                keys_.Add("<<PickUpZipCode>>"); replacements_.Add(pickUpZipCode);
                keys_.Add("<<ZipCode>>"); replacements_.Add(zip_code);
                keys_.Add("<<LoadNumber>>"); replacements_.Add(load_number);
                keys_.Add("<<PickUpDate>>"); replacements_.Add(pickup_date);
                keys_.Add("<<PickUpTime>>"); replacements_.Add(pickup_time);
                keys_.Add("<<DeliveryDate>>"); replacements_.Add(delivery_date);
                keys_.Add("<<DeliveryTime>>"); replacements_.Add(delivery_time);
                keys_.Add("<<DLDaysToExpiry>>"); replacements_.Add(DLDaysToExpiry.ToString());
                keys_.Add("<<DLExpiryDate>>"); replacements_.Add(DL_expiry_date);
                keys_.Add("<<MEDDaysToExpiry>>"); replacements_.Add(DLMedDaysToExpiry);
                keys_.Add("<<MEDExpiryDate>>"); replacements_.Add(DL_medicalCard_expiry_date);
                keys_.Add("<<TruckDaysToExpiry>>"); replacements_.Add(TruckDaysToExpiry);
                keys_.Add("<<TruckExpiryDate>>"); replacements_.Add(truck_expiry_date);
                keys_.Add("<<TrailerDaysToExpiry>>"); replacements_.Add(TrailerDaysToExpiry);
                keys_.Add("<<TrailerExpiryDate>>"); replacements_.Add(trailer_expiry_date);
                // The two title placeholders take fixed text rather than data.
                keys_.Add("<<TruckServiceTitle>>"); replacements_.Add("Truck Service");
                keys_.Add("<<TrailerServiceTitle>>"); replacements_.Add("Trailer Service");
                keys_.Add("<<TruckMilesToNextService>>"); replacements_.Add(truckMilesToNextService);
                keys_.Add("<<TruckDateForNextService>>"); replacements_.Add(service_date);
                keys_.Add("<<TruckOdometerNextService>>"); replacements_.Add(truckOdometerNextService);

                string output = input_template_message;

                for (int cnt = 0; cnt < keys_.Count; cnt++)
                {
                    output = output.Replace(keys_[cnt], replacements_[cnt].ToString());
                }

                return output;
            }

            return "";

        }

        /// <summary>
        /// Fills the text tab from the chosen load. It resolves "Current", applies the chosen
        /// template, fills its placeholders, selects the load's driver as recipient, writes a load
        /// summary, and sets the subject to "Load# " plus the number, replacing the template name
        /// set just before.
        /// </summary>
        private void getText_Data()
        {

            string load_number = cmbSendTextLoadNumber.Text;

            if (cmbSendTextLoadNumber.Text == "Current")
            {
                load_number = frmEmail.emailLoadNumber;
            }

            // With no load nothing changes, not even the template.
            if (load_number == "")
            {
                return;
            }

            if (cmbSendTextSelectMessage.Text != "")
            {
                string template_message = "";
                textMsgTemplates.TryGetValue(cmbSendTextSelectMessage.Text, out template_message);

                rtxtSendTextMessage.Text = template_message;
                rtxtSendTextSubject.Text = cmbSendTextSelectMessage.Text;
            }

            // For an unknown load get_Load_Text_Message returns "", which clears the message.
            try
            {
                rtxtSendTextMessage.Text = get_Load_Text_Message(load_number, rtxtSendTextMessage.Text);
            }
            catch { }

            DataRow[] rows_loads = master_DT.Select("LoadNumber = '" + load_number + "'");

            string driver_number = "";

            try { driver_number = rows_loads[0]["LoadDriver1"].ToString(); } catch { }

            // The two spaces on each side make the number match exact, so driver 1 does not pick "
            // Driver  12  "; if several entries match, the last one wins.
            foreach (string s in cmbSendTextTo.Items)
            {
                if (s.Contains("  Driver  " + driver_number + "  "))
                {
                    cmbSendTextTo.Text = s;
                }

            }

            richTextBox6.Text = "";

            // A summary of broker, stops, dates and amount goes in the box under the message; it
            // stays empty for an unknown load.
            if (rows_loads.Length > 0)
            {
                string displayMessageForLoad = "Broker:   " + rows_loads[0]["LoadBroker"].ToString() + "\n" +
                    "From:      " + rows_loads[0]["Stop1"].ToString() + "     To:     " + rows_loads[0]["LoadLastStopAddress"].ToString() + "\n" +
                        "Pick:        " + format.dateFormat_to_display(rows_loads[0]["LoadDate"].ToString()) + "      Deliver:        " + format.dateFormat_to_display(rows_loads[0]["LoadLastStopDate"].ToString()) + "\n" +
                           "For:     " + format.moneyFormat_to_display(rows_loads[0]["LoadAmount"].ToString());

                richTextBox6.Text = displayMessageForLoad;
            }
            richTextBox6.Font = new Font(Helper.font_name, 9, FontStyle.Bold);

            // Restores the default notice text, which the update-provider button replaces.
            lblSendTextNotice.Text = "Recipient is not setup to receive texts from this service\n\nPlease set recipient up before proceeding...\n\nYou may setup by selecting and saving the provider below";

            rtxtSendTextSubject.Text = "Load# " + load_number;

        }

        private void CmbSendTextFrom_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks whether the chosen person has a stored provider address, then shows or hides the
        /// provider setup controls to match.
        /// </summary>
        private void CmbSendTextTo_SelectedIndexChanged(object sender, EventArgs e)
        {

            rtxtSendTextSendersProviderEmail.Text = cmbSendTextSelectProvider.Text = "";

            try
            {
                // A blank or unknown load falls back to "Current", that is,
                // frmEmail.emailLoadNumber.
                if (master_DT.Select("LoadNumber = '" + cmbSendTextLoadNumber.Text + "'").Count() < 1 || cmbSendTextLoadNumber.Text == "")
                {
                    cmbSendTextLoadNumber.Text = "Current";
                }

                string providerEmail = "";


                // The phone is taken from the entry in 3-3-4 form with dashes.
                string phone = Regex.Match(cmbSendTextTo.Text, @"[0-9]{3}-[0-9]{3}-[0-9]{4}").Value;
                // More than four parts means phone, role, number and at least two name words; an
                // entry with a one-word name is not checked.
                var entryParts = cmbSendTextTo.Text.Replace("  ", " ").Split(' ');
                if (entryParts.Length > 4)
                {
                    var driverORdispatcher = entryParts[1];
                    var staffNum = entryParts[2];

                    // The role chooses the table and the number column; staff rows use the
                    // lower-case cellPhoneProvider column and driver rows use CellPhoneProvider.
                    DataRow[] rows = driverORdispatcher == "Dispatcher" ? master_Staff.Select("sStaffNumber = '" + staffNum + "'") : master_Drivers.Select("DriverNumber = '" + staffNum + "'");

                    if (rows.Count() > 0)
                    {
                        try
                        {
                            providerEmail = driverORdispatcher == "Dispatcher" ? rows[0]["cellPhoneProvider"].ToString() : rows[0]["CellPhoneProvider"].ToString();
                        }
                        catch { }

                        // A recipient counts as set up when the stored provider address contains
                        // the phone's ten digits: entry phone 123-456-7890 and a stored
                        // "1234567890@<domain>" match. The domain from "@" on is then looked up
                        // among provider domains ignoring case, and the last match names the
                        // provider.
                        if (providerEmail.Contains(phone.Replace("-", "")))
                        {
                            lblSendTextNotice.Visible = btnSendTextSaveProvider.Visible = rtxtSendTextSendersProviderEmail.Visible = cmbSendTextSelectProvider.Visible = label411.Visible = label412.Visible = false;

                            rtxtSendTextSendersProviderEmail.Text = providerEmail;

                            string emailDomain = "";
                            string cellCompanyProvider = "";

                            try
                            {
                                emailDomain = providerEmail.Substring(providerEmail.IndexOf('@'));
                            }
                            catch { }

                            foreach (var s in cellProviders)
                            {
                                if (s.Value.ToLower().Contains(emailDomain.ToLower()))
                                {
                                    cellCompanyProvider = s.Key;
                                }
                            }

                            cmbSendTextSelectProvider.Text = cellCompanyProvider;
                            btnSendTextUpdateProvider.Enabled = true;

                        }
                        else
                        {
                            // Otherwise the notice and the provider picker are shown, so a
                            // provider can be chosen and saved.
                            lblSendTextNotice.Text = "Recipient is not setup to receive texts from this service\n\nPlease set recipient up before proceeding...\n\nYou may setup by selecting and saving the provider below";
                            lblSendTextNotice.Visible = btnSendTextSaveProvider.Visible = rtxtSendTextSendersProviderEmail.Visible = cmbSendTextSelectProvider.Visible = label411.Visible = label412.Visible = true;

                        }

                    }
                }
            }
            catch { }



        }
        /// <summary>
        /// Applies the chosen template. If a load is entered, getText_Data runs through the Leave
        /// handler to fill the placeholders, which also changes the subject to the load number.
        /// Template names that contain "LOAD", in any case, also get the load's web link.
        /// </summary>
        private void CmbSendTextSelectMessage_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string template_message = "";
                textMsgTemplates.TryGetValue(cmbSendTextSelectMessage.Text, out template_message);

                rtxtSendTextMessage.Text = template_message;
                rtxtSendTextSubject.Text = cmbSendTextSelectMessage.Text;

                if (cmbSendTextLoadNumber.Text != "")
                {
                    CmbSendTextLoadNumber_Leave(cmbSendTextLoadNumber, null);
                }
                // Read after getText_Data; the literal "Current" matches no load row, so no link
                // is added in that case.
                string load_number = cmbSendTextLoadNumber.Text;

                if (cmbSendTextSelectMessage.Text.ToUpper().Contains("LOAD"))
                {
                    var dtLoads = Helper.master_Loads;
                    var dtDrivers = Helper.master_Drivers;

                    var loadRow = dtLoads.Select("LoadNumber = '" + load_number + "'");

                    if (loadRow.Count() > 0)
                    {
                        DataTable data = new DataTable();

                        using (MySqlConnection connStrConnection = new MySqlConnection(Helper.ConnectionString))
                        {
                            connStrConnection.Open();

                            // The newest stored link for this carrier and load is reused, so once
                            // a link is recorded the load keeps getting that same link.
                            using (MySqlCommand command = new MySqlCommand("SELECT * FROM tblEmailAppDataLink WHERE mc_number = @mcNumber AND load_number = @loadNumber ORDER BY EmailAppDataLinkID DESC", connStrConnection))
                            {
                                command.Parameters.AddWithValue("@mcNumber", Helper.carrier.Item1);
                                command.Parameters.AddWithValue("@loadNumber", load_number);

                                using (MySqlDataAdapter adapter = new MySqlDataAdapter(command))
                                {
                                    adapter.Fill(data);
                                }
                            }
                        }

                        if (data.Rows.Count > 0)
                        {
                            rtxtSendTextMessage.Text += "\n Load web link: " + data.Rows[0]["loadURL"].ToString();
                        }else
                        {

                            // With no stored link, sendLoadInfo builds one from the load and
                            // driver tables. Only when it reports no error is the link appended
                            // and recorded, and INSERT IGNORE skips a row the table's keys already
                            // hold.
                            sendLoadInfo callSendLoadInfoClass = new sendLoadInfo(loadRow[0], dtDrivers);
                            if (String.IsNullOrWhiteSpace(callSendLoadInfoClass.Error_Reporting))
                            {
                                rtxtSendTextMessage.Text += "\n Load web link: " + callSendLoadInfoClass.Send_This_Message.email_URL_Link;
                                if (data.Rows.Count < 1)
                                {
                                    string insertSql = "INSERT IGNORE INTO tblEmailAppDataLink (EmailAppDataLinkID,webKey,driverNumber,driverEmail,mc_number,companyEmail,load_number,emailSubject,loadURL,loadsLoadID) VALUES(NULL,@webKey,@driverNumber,@driverEmail,@mcNumber,@companyEmail,@loadNumber,@emailSubject,@loadURL,@loadID)";

                                    using (MySqlConnection connStrConnection = new MySqlConnection(Helper.ConnectionString))
                                    {
                                        connStrConnection.Open();

                                        using (MySqlCommand command = new MySqlCommand(insertSql, connStrConnection))
                                        {
                                            command.Parameters.AddWithValue("@webKey", callSendLoadInfoClass.Send_This_Message.load_web_key);
                                            command.Parameters.AddWithValue("@driverNumber", callSendLoadInfoClass.Send_This_Message.driver_number);
                                            command.Parameters.AddWithValue("@driverEmail", callSendLoadInfoClass.Send_This_Message.emailAddress);
                                            command.Parameters.AddWithValue("@mcNumber", ELNEBEX.Helper.carrier.Item1);
                                            command.Parameters.AddWithValue("@companyEmail", callSendLoadInfoClass.Send_This_Message.emailFromCompanyEmail);
                                            command.Parameters.AddWithValue("@loadNumber", callSendLoadInfoClass.Send_This_Message.load_number);
                                            command.Parameters.AddWithValue("@emailSubject", callSendLoadInfoClass.Send_This_Message.emailSubject);
                                            command.Parameters.AddWithValue("@loadURL", callSendLoadInfoClass.Send_This_Message.email_URL_Link);
                                            command.Parameters.AddWithValue("@loadID", callSendLoadInfoClass.Send_This_Message.load_ID);
                                            command.ExecuteNonQuery();
                                        }
                                    }
                                }

                            }

                        }

                    }

                }

            }
            catch { }
        }

        /// <summary>
        /// Picks the load's first driver as recipient, then fills the message; without a driver the
        /// recipient is left as it is.
        /// </summary>
        private void CmbSendTextLoadNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            string driver_number = "";

            DataRow[] rows_loads = master_DT.Select("LoadNumber = '" + cmbSendTextLoadNumber.Text + "'");

            if (rows_loads.Count() > 0)
            {
                driver_number = rows_loads[0]["LoadDriver1"].ToString();
            }


            if (!String.IsNullOrWhiteSpace(driver_number))
            {
                foreach (string s in cmbSendTextTo.Items)
                {
                    if (s.Contains("Driver  " + driver_number + "  "))
                    {
                        cmbSendTextTo.Text = s;
                    }

                }
            }


            getText_Data();
        }

        private void CmbSendTextLoadNumber_Leave(object sender, EventArgs e)
        {
            // Leaving the load box fills the message, so a typed load number works like a chosen
            // one.
            getText_Data();
        }

        /// <summary>
        /// Builds the recipient's text address from the chosen provider: the domain text up to its
        /// first space, with "number" replaced by the recipient's digits. A value of
        /// "number@&lt;domain&gt; extra" and entry phone 123-456-7890 give
        /// "1234567890@&lt;domain&gt;".
        /// </summary>
        private void CmbSendTextSelectProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string provider = "";
                rtxtSendTextSendersProviderEmail.Text = "";

                cellProviders.TryGetValue(cmbSendTextSelectProvider.Text, out provider);
                rtxtSendTextSendersProviderEmail.Text = provider;

                var strippedProvider = provider;
                try { strippedProvider = provider.Split(' ')[0]; } catch { }
                var contact = cmbSendTextTo.Text.Replace("  ", " ").Split(' ');
                string userTxtNumber = "";
                try { userTxtNumber = contact[0].Replace("-", ""); } catch { }
                strippedProvider = strippedProvider.Replace("number", userTxtNumber);

                rtxtSendTextSendersProviderEmail.Text = strippedProvider;
                // Saving is enabled only after a provider has been chosen.
                btnSendTextSaveProvider.Enabled = true;

            }
            catch { }
        }

        private void RtxtSendTextSendersProviderEmail_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stores the address in the provider column of tblStaff or tblDrivers for this carrier,
        /// then reloads drivers and dispatchers whatever happened.
        /// </summary>
        private void BtnSendTextSaveProvider_Click(object sender, EventArgs e)
        {
            try
            {
                string phone_ = "";
                string recipientRole = "";
                string staffNumber = "";
                var recipientParts = cmbSendTextTo.Text.Replace("  ", " ").Split(' ');
                var emailedProvider = rtxtSendTextSendersProviderEmail.Text;

                var contactsText = cmbSendTextTo.Text;
                phone_ = recipientParts[0].Trim().Replace("-", "");
                recipientRole = recipientParts[1];
                staffNumber = recipientParts[2];

                string staffTable = "";
                string providerColumn = "";
                string numberColumn = "";


                if (recipientRole == "Dispatcher")
                {
                    staffTable = "tblStaff";
                    providerColumn = "cellPhoneProvider";
                    numberColumn = "sStaffNumber";
                }
                else if (recipientRole == "Driver")
                {
                    staffTable = "tblDrivers";
                    providerColumn = "CellPhoneProvider";
                    numberColumn = "DriverNumber";
                }


                // The address is saved only when a recipient is chosen, the phone has at least ten
                // digits, and the address contains those digits followed by "@", as the provider
                // handler builds it.
                if (contactsText != "" && Regex.IsMatch(phone_, @"[0-9]{10}") && emailedProvider.Contains(phone_ + "@"))
                {


                    // Table and column names come only from the two fixed choices above, and the
                    // values go in as parameters. A role other than Dispatcher or Driver leaves
                    // the names empty, so the statement fails and the catch ignores it.
                    string ssql = "UPDATE " + staffTable + " SET " + providerColumn + " = @provider WHERE " + numberColumn + " = @staffNumber AND MC_Number = @mcNumber";

                    using (MySqlConnection connStrConnection = new MySqlConnection(Helper.ConnectionString))
                    {
                        connStrConnection.Open();

                        using (MySqlCommand command = new MySqlCommand(ssql, connStrConnection))
                        {
                            command.Parameters.AddWithValue("@provider", emailedProvider);
                            command.Parameters.AddWithValue("@staffNumber", staffNumber);
                            command.Parameters.AddWithValue("@mcNumber", Helper.carrier.Item1);
                            command.ExecuteNonQuery();
                        }
                    }

                }

            }
            catch { }
            finally
            {
                // Refreshes the shared tables so later recipient checks see the new provider, then
                // hides and clears the provider controls.
                Helper.get_drivers();
                Helper.get_dispatchers();

                master_Drivers = Helper.master_Drivers;
                master_Staff = Helper.master_Dispatchers;

                lblSendTextNotice.Visible = btnSendTextSaveProvider.Visible = rtxtSendTextSendersProviderEmail.Visible = cmbSendTextSelectProvider.Visible = label411.Visible = label412.Visible = false;
                rtxtSendTextSendersProviderEmail.Text = cmbSendTextSelectProvider.Text = "";

                btnSendTextSaveProvider.Enabled = false;
            }

        }

        /// <summary>
        /// Toggles the provider controls for a recipient who is already set up, so a different
        /// provider can be saved; the notice text changes even when the controls are being hidden.
        /// </summary>
        private void BtnSendTextUpdateProvider_Click(object sender, EventArgs e)
        {
            lblSendTextNotice.Text = "CHANGE CELLPHONE PROVIDER\n\nThis recipient is setup to receive texts from this service\n\nYou may change the provider below...";

            if (lblSendTextNotice.Visible)
            {
                lblSendTextNotice.Visible = btnSendTextSaveProvider.Visible = rtxtSendTextSendersProviderEmail.Visible = cmbSendTextSelectProvider.Visible = label411.Visible = label412.Visible = false;
                btnSendTextSaveProvider.Enabled = false;

            }
            else
            {
                lblSendTextNotice.Visible = btnSendTextSaveProvider.Visible = rtxtSendTextSendersProviderEmail.Visible = cmbSendTextSelectProvider.Visible = label411.Visible = label412.Visible = true;
                btnSendTextSaveProvider.Enabled = true;
            }

        }

        private void btnTextSetup_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends the text as an email to the recipient's phone digits at the stored provider
        /// domain.
        /// </summary>
        private void BtnSendTextSendText_Click(object sender, EventArgs e)
        {
            try
            {

                lblSendTextNotice.Text = "Recipient is not setup to receive texts from this service\n\nPlease set recipient up before proceeding...\n\nYou may setup by selecting and saving the provider below";

                // The sender must exactly match a list item, as on the email tab.
                if (!cmbSendTextFrom.Items.Contains(cmbSendTextFrom.Text))
                {
                    showAlert.msg_Info("This email is not setup to be a sending email/text", "EMAIL NOT SETUP");
                    return;
                }

                string recipientRole = "";
                string staffNumber = "";

                string providerFromDB = "";

                string emailSendFrom = cmbSendTextFrom.Text;
                string emailPassword = "";

                // CC and BCC come from the email tab's fields, so anyone typed there also receives
                // the text.
                List<string> emailCC = rtxtSendEmailCC.Text.Split(',').ToList();
                List<string> emailBCC = rtxtSendEmailBCC.Text.Split(',').ToList();

                string emailSubject = rtxtSendTextSubject.Text;
                string emailMessage = rtxtSendTextMessage.Text;

                // A load link matching this pattern is replaced with an HTML anchor that has fixed
                // label text; a message without such a link is sent unchanged.
                string pattern = @"(https://www.fleet-portal.example/webapp/autologin/elnebex_driver_login\.php\?WebKey=elnebex)+[0-9a-zA-Z_]{10,}";
                string loadLink = Regex.Match(emailMessage, pattern).Value;
                var new_emailMessage = "<a href='" + loadLink + "'><b>Click or Tap to view Load</b></a>";
                if (!String.IsNullOrWhiteSpace(loadLink))
                {
                    emailMessage = emailMessage.Replace(loadLink, new_emailMessage);
                }


                string displayOrSend = cbxSendEmailViewMessageBefore.Checked ? "Display" : "Send";
                string sendVia = "Outlook";

                // A password is found only when the sender equals a company address exactly, case
                // included, and that address is on gmail.com with credentials. Gmail is used only
                // if its button is checked and a password was found; otherwise Outlook is used, so
                // the server names that the email tab checks play no part here.
                List<string> emailPasswords = Helper.carrier.Item4.companyEmailList.Where(a => a.email == emailSendFrom && a.email.ToLower().Contains("gmail.com") && !String.IsNullOrWhiteSpace(a.emailCredentials)).Select(a => a.emailCredentials).ToList();

                if (emailPasswords.Count > 0 && emailPasswords[0] != null)
                {
                    emailPassword = emailPasswords[0].Trim();
                }


                if (rbtnUseGmail.Checked && !String.IsNullOrWhiteSpace(emailPassword))
                {
                    sendVia = "Gmail";
                }

                try
                {
                    // Missing parts leave the role and number empty, and then no provider is
                    // found.
                    recipientRole = cmbSendTextTo.Text.Replace("  ", " ").Split(' ')[1];
                    staffNumber = cmbSendTextTo.Text.Replace("  ", " ").Split(' ')[2];
                }
                catch { }
                var cellPhoneToSendTo = cmbSendTextTo.Text.Replace("  ", " ").Split(' ')[0].Replace("-", "");
                if (recipientRole == "Dispatcher")
                {
                    try
                    {
                        providerFromDB = master_Staff.Select("sStaffNumber = '" + staffNumber + "'")[0]["cellPhoneProvider"].ToString();
                    }
                    catch { }
                }
                else if (recipientRole == "Driver")
                {
                    try
                    {
                        providerFromDB = master_Drivers.Select("DriverNumber = '" + staffNumber + "'")[0]["CellPhoneProvider"].ToString();
                    }
                    catch { }
                }

                string recipientAddress = "";

                // The address is the phone digits plus the stored provider text from "@" on:
                // "1234567890" and a stored "1234567890@<domain>" give "1234567890@<domain>".
                // Without a stored address containing "@", it stays empty.
                if (providerFromDB.Contains("@"))
                {
                    recipientAddress = cellPhoneToSendTo + providerFromDB.Substring(providerFromDB.IndexOf("@"));
                }

                // The worker sends off the UI thread. It is created on the UI thread, so its
                // completion runs there and can set labels.
                System.ComponentModel.BackgroundWorker backgroundworker1 = new System.ComponentModel.BackgroundWorker();

                backgroundworker1.DoWork += (s, ee) =>
                {
                    emailDataFunction eta = new emailDataFunction(emailSendFrom, recipientAddress.Split(',').ToList(), emailCC, emailBCC, emailSubject, emailMessage, true, new List<string>(), displayOrSend,

                    sendVia, emailPassword);
                    // Outlook and Gmail keep their errors and leave a note of the mail not sent
                    // (Gmail also a "Failed" status); only a blank note means sent.
                    ee.Result = eta.email_Not_Sent == "" && eta.Email_Status != "Failed";

                };

                backgroundworker1.RunWorkerCompleted += (s, ee) =>
                {
                    string outlookMessage = "Message sent!!!";

                    if (sendVia == "Outlook")
                    {
                        outlookMessage = "Message sent to Outlook.\nPlease make sure that the process is complete on Outlook";
                    }
                    // The text counts as not sent when the worker threw or returned anything other
                    // than true.
                    if (ee.Error != null || !(ee.Result is bool && (bool)ee.Result))
                    {
                        outlookMessage = "Message was not sent.";
                    }
                    lblSentViaOutlookText.Text = outlookMessage;
                    lblSentViaOutlookText.Visible = true;

                    // A second worker waits 3 seconds and then hides the notice; the completion
                    // pumps messages until then.
                    System.ComponentModel.BackgroundWorker sentViaOutlook = new BackgroundWorker();

                    sentViaOutlook.DoWork += (ss, see) =>
                    {
                        Thread.Sleep(3000);
                    };

                    sentViaOutlook.RunWorkerCompleted += (ss, see) =>
                    {
                        lblSentViaOutlookText.Visible = false;
                    };

                    sentViaOutlook.RunWorkerAsync();

                    while (sentViaOutlook.IsBusy)
                    {
                        Application.DoEvents();
                    }
                };

                backgroundworker1.RunWorkerAsync();

                // The click handler pumps messages until the send finishes, which keeps the window
                // responsive before the handler returns.
                while (backgroundworker1.IsBusy)
                {
                    Application.DoEvents();
                }

            }
            catch { }

        }

        private void BtnSendTextExit_Click(object sender, EventArgs e)
        {
            // Exit restores the default notice text before closing.
            lblSendTextNotice.Text = "Recipient is not setup to receive texts from this service\n\nPlease set recipient up before proceeding...\n\nYou may setup by selecting and saving the provider below";
 
            panelEmailAndText.SendToBack();

            this.Close();
        }

        private void btnSendEmailExit_Click(object sender, EventArgs e)
        {
            lblSendTextNotice.Text = "Recipient is not setup to receive texts from this service\n\nPlease set recipient up before proceeding...\n\nYou may setup by selecting and saving the provider below";

            panelEmailAndText.SendToBack();

            this.Close();
        }

        /// <summary>
        /// Runs every 50 ms and keeps current the heading, the all-drivers option, the
        /// view-before-sending option, the install notice and, when Helper.showFlashers is set, the
        /// flashing prompts.
        /// </summary>
        private void timerEmailText_Tick(object sender, EventArgs e)
        {
            // The heading follows the tab that holds focus; it changes only while focus is inside
            // the tab control.
            if (tabControl3.ContainsFocus)
            {
                if (tabControl3.TabPages["tpgSendEmail"].ContainsFocus)
                {
                    this.label1.Text = "Emailing...";
                }
                else if (tabControl3.TabPages["tpgSendText"].ContainsFocus)
                {
                    this.label1.Text = "Texting...";
                }
                else
                {
                    // When focus is on the tab strip itself and no tab is selected, the email tab is forced.
                    if (tabControl3.SelectedTab == null)
                    {
                        tabControl3.SelectedTab = tpgSendEmail;
                    }
                    else
                    {
                        this.label1.Text = "What do you plan to do?";
                    }
                }
            }

            // The all-drivers option appears only while the To box holds exactly one driver's
            // address, compared ignoring case. A list such as "first,second" never matches, so the
            // option is hidden and unchecked, which also cancels an earlier confirmation.
            if (Helper.master_Drivers.AsEnumerable().Where(a => a["EmailAddress"].ToString().ToLower() == rtxtSendEmailTo.Text?.ToLower() && !String.IsNullOrWhiteSpace(rtxtSendEmailTo.Text)).Count() > 0)
            {
                checkBoxEmailAllDrivers.Visible = true;
            }
            else
            {
                checkBoxEmailAllDrivers.Visible = false;
                checkBoxEmailAllDrivers.Checked = false;
            }

            // Re-applied every tick, so this, rather than rbtnUseOutlook_CheckedChanged, sets the
            // option's lasting visibility.
            if (rbtnUseOutlook.Checked)
            {
                cbxSendEmailViewMessageBefore.Visible = true;
            }
            else
            {
                cbxSendEmailViewMessageBefore.Visible = false;
            }

            // The notice shows for the first 200 ticks, about 10 seconds, and swaps colours every
            // 10 ticks, about half a second. On tick 201 the count is set back to 200 and the
            // notice is hidden; each later tick reaches 201 again, so it stays hidden.
            int noticeFlasherTimeSpan = 200;
            noticeFlasherTimeFrame += 1;

            Color color1 = Color.WhiteSmoke;
            Color color2 = Color.Navy;
            if (noticeFlasherTimeFrame < noticeFlasherTimeSpan)
            {
                lblEmailAndTextNotice.Visible = true;


                if (noticeFlasherTimeFrame % 10 == 0)
                {
                    if (lblEmailAndTextNotice.ForeColor == color1)
                    {
                        lblEmailAndTextNotice.ForeColor = color2;
                    }
                    else
                    {
                        lblEmailAndTextNotice.ForeColor = color1;
                    }
                }


            }

            if (noticeFlasherTimeFrame > noticeFlasherTimeSpan)
            {
                noticeFlasherTimeFrame = noticeFlasherTimeSpan;
                lblEmailAndTextNotice.Visible = false;
            }

            if (Helper.showFlashers)
            {

                // The Gmail button's returned phase is dropped, so both buttons flash with the
                // phase kept from the Outlook call.
                time.controlFlasher(rbtnUseGmail, Helper.showFlasherColor1, Helper.showFlasherColor2, checkBoxFlasher);
                checkBoxFlasher = time.controlFlasher(rbtnUseOutlook, Helper.showFlasherColor1, Helper.showFlasherColor2, checkBoxFlasher);
            }

            if (Helper.showFlashers)
            {
                //Flash EMAIL
                List<Control> bgControls = new List<Control>();
                List<Control> fgControls = new List<Control>();

                List<Control> btnControls = new List<Control>();

                List<Control> emailControls = new List<Control>();

                // Inputs are checked in the order From, To, Subject, Message, and the loop stops
                // at the first one that has focus or gets flashed, so at most one input flashes
                // per tick. From and To flash until their text has "@"; Subject and Message flash
                // while blank; a focused or valid input gets the normal input colours. For
                // example, with From filled and To empty, To flashes and Subject is not looked at.
                bgControls.Add(cmbSendEmailFrom);
                bgControls.Add(rtxtSendEmailTo);
                bgControls.Add(rtxtSendEmailSubject);
                bgControls.Add(rtxtSendEmailMessage);
                bgControls.Add(btnSendEmailSendEmail);

                btnControls.Add(btnSendEmailSendEmail);

                emailControls.Add(cmbSendEmailFrom);
                emailControls.Add(rtxtSendEmailTo);

                List<string> flashingControls = new List<string>();

                foreach (var c in bgControls)
                {
                    if (fgControls.Contains(c))
                    {
                        if (c.ContainsFocus)
                        {
                            c.BackColor = appColors.inputs_BackColor;
                            c.ForeColor = appColors.inputs_ForeColor;
                            break;
                        }

                        if (Regex.IsMatch(c.Text, "[0-9]{1,}\\/[0-9]{1,}\\/"))
                        {
                            if (String.IsNullOrWhiteSpace(c.Text))
                            {
                                multiControlFlasher = time.controlFlasher(c, Helper.showFlasherColor1, Helper.showFlasherColor2, multiControlFlasher);
                                flashingControls.Add(c.Name);
                                break;
                            }
                            else
                            {
                                c.BackColor = appColors.inputs_BackColor;
                                c.ForeColor = appColors.inputs_ForeColor;
                            }
                        }
                        else
                        {
                            multiControlFlasher = time.controlFlasher(c, Helper.showFlasherColor1, Helper.showFlasherColor2, multiControlFlasher);
                            flashingControls.Add(c.Name);
                            break;
                        }

                    }
                    else
                    {
                        if (btnControls.Contains(c))
                        {

                        }
                        else
                        {
                            if (emailControls.Contains(c))
                            {
                                if (c.ContainsFocus)
                                {
                                    c.BackColor = appColors.inputs_BackColor;
                                    c.ForeColor = appColors.inputs_ForeColor;
                                    break;
                                }

                                if (!c.Text.Contains("@"))
                                {
                                    multiControlFlasher = time.controlFlasher(c, Helper.showFlasherColor1, Helper.showFlasherColor2, multiControlFlasher);
                                    flashingControls.Add(c.Name);
                                    break;
                                }
                                else
                                {
                                    if (String.IsNullOrWhiteSpace(c.Text))
                                    {
                                        multiControlFlasher = time.controlFlasher(c, Helper.showFlasherColor1, Helper.showFlasherColor2, multiControlFlasher);
                                        flashingControls.Add(c.Name);
                                        break;
                                    }
                                    else
                                    {
                                        c.BackColor = appColors.inputs_BackColor;
                                        c.ForeColor = appColors.inputs_ForeColor;
                                    }
                                }

                            }

                            if (c.ContainsFocus)
                            {
                                c.BackColor = appColors.inputs_BackColor;
                                c.ForeColor = appColors.inputs_ForeColor;
                                break;
                            }

                            if (String.IsNullOrWhiteSpace(c.Text))
                            {
                                multiControlFlasher = time.controlFlasher(c, Helper.showFlasherColor1, Helper.showFlasherColor2, multiControlFlasher);
                                flashingControls.Add(c.Name);
                                break;
                            }
                            else
                            {
                                c.BackColor = appColors.inputs_BackColor;
                                c.ForeColor = appColors.inputs_ForeColor;
                            }
                        }
                    }
                }

                // The send button is put back to its navy colours on a tick where an input flashed
                // and the button is not already in those colours; on every other tick it goes
                // through the flasher.
                foreach (var c in btnControls)
                {
                    if (c.BackColor != appColors.lightNavy2 && c.ForeColor != appColors.lightLightGrayText && flashingControls.Count > 0)
                    {
                        c.BackColor = appColors.lightNavy2;
                        c.ForeColor = appColors.lightLightGrayText;
                    }
                    else
                    {
                        multiControlFlasher = time.controlFlasher(c, Helper.showFlasherColor1, Helper.showFlasherColor2, multiControlFlasher);
                    }
                }

                // The three option controls share one phase, taken from the Outlook call.
                time.controlFlasher(rbtnUseGmail, Helper.showFlasherColor1, Helper.showFlasherColor2, checkBoxFlasher);
                time.controlFlasher(cbxSendEmailViewMessageBefore, Helper.showFlasherColor1, Helper.showFlasherColor2, checkBoxFlasher);
                checkBoxFlasher = time.controlFlasher(rbtnUseOutlook, Helper.showFlasherColor1, Helper.showFlasherColor2, checkBoxFlasher);
            }


            if (Helper.showFlashers)
            {
                //Flash TEXT
                List<Control> bgControls2 = new List<Control>();
                List<Control> fgControls2 = new List<Control>();

                List<Control> btnControls2 = new List<Control>();

                List<Control> emailControls2 = new List<Control>();

                // The text tab follows the same rules: From and To first, then Subject and
                // Message, then the send button.
                bgControls2.Add(cmbSendTextFrom);
                bgControls2.Add(cmbSendTextTo);
                bgControls2.Add(rtxtSendTextSubject);
                bgControls2.Add(rtxtSendTextMessage);
                bgControls2.Add(btnSendTextSendText);

                btnControls2.Add(btnSendTextSendText);

                emailControls2.Add(cmbSendTextFrom);
                emailControls2.Add(cmbSendTextTo);

                List<string> flashingControls2 = new List<string>();

                foreach (var c2 in bgControls2)
                {
                    if (fgControls2.Contains(c2))
                    {
                        if (c2.ContainsFocus)
                        {
                            c2.BackColor = appColors.inputs_BackColor;
                            c2.ForeColor = appColors.inputs_ForeColor;
                            break;
                        }

                        if (Regex.IsMatch(c2.Text, "[0-9]{1,}\\/[0-9]{1,}\\/"))
                        {
                            if (String.IsNullOrWhiteSpace(c2.Text))
                            {
                                multiControlFlasher = time.controlFlasher(c2, Helper.showFlasherColor1, Helper.showFlasherColor2, multiControlFlasher);
                                flashingControls2.Add(c2.Name);
                                break;
                            }
                            else
                            {
                                c2.BackColor = appColors.inputs_BackColor;
                                c2.ForeColor = appColors.inputs_ForeColor;
                            }
                        }
                        else
                        {
                            multiControlFlasher = time.controlFlasher(c2, Helper.showFlasherColor1, Helper.showFlasherColor2, multiControlFlasher);
                            flashingControls2.Add(c2.Name);
                            break;
                        }

                    }
                    else
                    {
                        if (btnControls2.Contains(c2))
                        {

                        }
                        else
                        {
                            if (emailControls2.Contains(c2))
                            {
                                if (c2.ContainsFocus)
                                {
                                    c2.BackColor = appColors.inputs_BackColor;
                                    c2.ForeColor = appColors.inputs_ForeColor;
                                    break;
                                }

                                if (!c2.Text.Contains("@"))
                                {
                                    multiControlFlasher = time.controlFlasher(c2, Helper.showFlasherColor1, Helper.showFlasherColor2, multiControlFlasher);
                                    flashingControls2.Add(c2.Name);
                                    break;
                                }
                                else
                                {
                                    if (String.IsNullOrWhiteSpace(c2.Text))
                                    {
                                        multiControlFlasher = time.controlFlasher(c2, Helper.showFlasherColor1, Helper.showFlasherColor2, multiControlFlasher);
                                        flashingControls2.Add(c2.Name);
                                        break;
                                    }
                                    else
                                    {
                                        c2.BackColor = appColors.inputs_BackColor;
                                        c2.ForeColor = appColors.inputs_ForeColor;
                                    }
                                }

                            }

                            if (c2.ContainsFocus)
                            {
                                c2.BackColor = appColors.inputs_BackColor;
                                c2.ForeColor = appColors.inputs_ForeColor;
                                break;
                            }

                            if (String.IsNullOrWhiteSpace(c2.Text))
                            {
                                multiControlFlasher = time.controlFlasher(c2, Helper.showFlasherColor1, Helper.showFlasherColor2, multiControlFlasher);
                                flashingControls2.Add(c2.Name);
                                break;
                            }
                            else
                            {
                                c2.BackColor = appColors.inputs_BackColor;
                                c2.ForeColor = appColors.inputs_ForeColor;
                            }
                        }
                    }
                }

                foreach (var c2 in btnControls2)
                {
                    if (c2.BackColor != appColors.lightNavy2 && c2.ForeColor != appColors.lightLightGrayText && flashingControls2.Count > 0)
                    {
                        c2.BackColor = appColors.lightNavy2;
                        c2.ForeColor = appColors.lightLightGrayText;
                    }
                    else
                    {
                        multiControlFlasher = time.controlFlasher(c2, Helper.showFlasherColor1, Helper.showFlasherColor2, multiControlFlasher);
                    }
                }

            }

        }

        private void lbvSendEmailAttachments_Click(object sender, EventArgs e)
        {

        }

        private void lbvSendEmailAttachments_DoubleClick(object sender, EventArgs e)
        {

        }

        private void lbvSendEmailAttachments_DragDrop(object sender, DragEventArgs e)
        {

        }

        /// <summary>
        /// Accepts any drag over the list view.
        /// </summary>
        private void lbvSendEmailAttachments_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void emailAddAttachment_Click(object sender, EventArgs e)
        {
            // A null or empty result from the dialog adds nothing.
            List<string> addAttachments = Files.getFilesThruDialog(true, "Images,PDF,Excel", "jpg,png,pdf,xls,xlsx,csv", "JPG,PNG,PDF,XLS,XLSX,CSV");

            if (addAttachments == null)
            {
                return;
            }

            if (addAttachments.Count > 0)
            {
                addRemoveAttachments(addAttachments);
            }
        }

        private void rbtnUseOutlook_CheckedChanged(object sender, EventArgs e)
        {
            // Both buttons share this handler, and a switch raises CheckedChanged on both; the
            // timer re-applies the final visibility on its next tick in any case.
            RadioButton rb = (RadioButton)sender;

            if (rb == rbtnUseGmail)
            {
                cbxSendEmailViewMessageBefore.Visible = false;
            }
            if (rb == rbtnUseOutlook)
            {
                cbxSendEmailViewMessageBefore.Visible = true;
            }
        }

        private void dataGridViewAttachments_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report negative indexes and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            try
            {
                int columnIndex = e.ColumnIndex;
                int rowIndex = e.RowIndex;

                // Check if the row index is valid
                if (columnIndex < 0 || rowIndex < 0 || dataGridViewAttachments.Rows[rowIndex].IsNewRow)
                    return;

                // Get the file path from the DataSource
                List<EMAIL_ATTACHMENTS> attachments_ = dataGridViewAttachments.DataSource as List<EMAIL_ATTACHMENTS>;

                // Only clicks in columns below index 4 act on a row; removal goes through
                // addRemoveAttachments, like every other attachment change.
                if (attachments_ != null && attachments_.Count > rowIndex && columnIndex < 4)
                {
                    string filePath = attachments_[rowIndex].file_path;

                    if (dataGridViewAttachments.Columns[columnIndex].Name == "view_file")
                    {
                        // Open the file
                        try
                        {
                            Helper.openItem(filePath);
                        }
                        catch { }
                    }
                    else if (dataGridViewAttachments.Columns[columnIndex].Name == "remove_file")
                    {

                        addRemoveAttachments(null, new List<string> { filePath });
                    }


                }
            }
            catch { }
        }

        private void dataGridViewAttachments_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void dataGridViewAttachments_DragDrop(object sender, DragEventArgs e)
        {
            List<string> attachments = new List<string>();

            // Only file drops carry a string array. A drop whose first item is not an existing
            // file, such as a folder, is ignored entirely; otherwise every existing file is added
            // and folders are skipped. So [a.pdf, folder] adds a.pdf, while [folder, a.pdf] adds
            // nothing.
            string[] allData = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (allData != null)
            {
                if (!File.Exists(allData[0]))
                {
                    return;
                }

                if (allData.Length > 0)
                {
                    foreach (string fileDropped in allData)
                    {
                        if (File.Exists(fileDropped))
                        {
                            attachments.Add(fileDropped);
                        }
                    }
                }

            }

            // Also called with an empty list for drops that carry no files, which only refreshes
            // the grid and the size label.
            addRemoveAttachments(attachments);
        }

        /// <summary>
        /// Clicking a &lt;View&gt; cell opens the file and a &lt;Remove&gt; cell drops it; clicks
        /// on the name do nothing.
        /// </summary>
        private void sfDataGridViewAttachments_CellClick(object sender, Syncfusion.WinForms.DataGrid.Events.CellClickEventArgs e)
        {
            if (e.DataColumn.Index < 0 || e.DataRow.Index < 0)
            {
                return;
            }

            try
            {
                int columnIndex = e.DataColumn.Index;

                // Get the file path from the DataSource
                string filePath = (e.DataRow.RowData as EMAIL_ATTACHMENTS).file_path;

                if (sfDataGridViewAttachments.Columns[columnIndex].MappingName == "view_file")
                {
                    // Open the file
                    try
                    {
                        Helper.openItem(filePath);
                    }
                    catch { }
                }
                else if (sfDataGridViewAttachments.Columns[columnIndex].MappingName == "remove_file")
                {

                    addRemoveAttachments(null, new List<string> { filePath });
                }

            }
            catch { }
        }

        private void sfDataGridViewAttachments_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// Follows the same drop rules as the standard grid's handler.
        /// </summary>
        private void sfDataGridViewAttachments_DragDrop(object sender, DragEventArgs e)
        {
            List<string> attachments = new List<string>();

            string[] allData = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (allData != null)
            {
                if (!File.Exists(allData[0]))
                {
                    return;
                }

                if (allData.Length > 0)
                {
                    foreach (string fileDropped in allData)
                    {
                        if (File.Exists(fileDropped))
                        {
                            attachments.Add(fileDropped);
                        }
                    }
                }

            }

            addRemoveAttachments(attachments);
        }

        /// <summary>
        /// One grid row per file. The columns are generated from these properties: file_path is
        /// hidden, and the fixed texts of view_file and remove_file make clickable cells found by
        /// their mapping names.
        /// </summary>
        public class EMAIL_ATTACHMENTS
        {
            public string file_path { get; set; }
            public string file_name { get; set; }
            public string view_file { get; set; } = "<View>";
            public string remove_file { get; set; } = "<Remove>";
        }

        /// <summary>
        /// Adds paths when attachments has items, otherwise removes those in removeThese. It then
        /// drops rows whose file no longer exists, rebinds the grid, updates emailAttachments, and
        /// shows the total size and count. Every attachment change passes through here.
        /// </summary>
        private void addRemoveAttachments(List<String> attachments, List<string> removeThese = null)
        {

            // The whole update sits in one try: a path that FileInfo rejects ends it early, before
            // the rebind, the size label and emailAttachments are updated.
            try
            {
                long totalSizeW = 0;

                // Starts from the list the grid is showing, so each change adds to or removes from
                // it rather than replacing it.
                List<EMAIL_ATTACHMENTS> _attachments_ = sfDataGridViewAttachments.DataSource as List<EMAIL_ATTACHMENTS>;

                if(_attachments_ == null)
                {
                    _attachments_ = new List<EMAIL_ATTACHMENTS>();
                }

                if (attachments != null && attachments.Count > 0)
                {

                    foreach (var s in attachments)
                    {
                        // A leading 18 digits and a hyphen are dropped from the shown name, so
                        // "123456789012345678-invoice.pdf" shows as "invoice.pdf"; the path keeps
                        // the full name.
                        Match match = Regex.Match(new FileInfo(s).Name, "^[0-9]{18}\\-");
                        var file_nm = new FileInfo(s).Name;

                        if (match.Success)
                        {
                            file_nm = new FileInfo(s).Name.Replace(match?.Value, "");
                        }


                        var newFile = new EMAIL_ATTACHMENTS
                        {
                            file_path = s,
                            file_name = file_nm,
                        };
                        // A path already listed, compared exactly, or a missing file is skipped,
                        // so dropping the same file twice adds one row.
                        if (_attachments_.Where(a => a.file_path == newFile.file_path).Count() < 1 && File.Exists(newFile.file_path))
                        {

                            _attachments_.Add(newFile);

                        }


                    }

                }
                else
                {
                    // Removal happens only when nothing is being added.
                    if (removeThese != null)
                    {
                        if (removeThese.Count > 0)
                        {
                            _attachments_.RemoveAll(a => removeThese.Contains(a.file_path));
                        }


                    }

                }

                // Rows whose files were moved or deleted since they were added disappear on every
                // call.
                _attachments_.RemoveAll(a => !File.Exists(a.file_path));


                this.attachments_ = _attachments_;

                foreach (var s in attachments_)
                {
                    totalSizeW += new FileInfo(s.file_path).Length;

                }

                if (attachments_ == null || attachments_.Count < 1)
                {
                    attachments_ = new List<EMAIL_ATTACHMENTS>();
                }

                // The static list now matches the grid, so the next opening of the form starts
                // with these attachments.
                emailAttachments = attachments_.Select(a => a.file_path).ToList();

                // Binding an empty list first makes the grid rebind even when attachments_ is the
                // same list object it already shows.
                sfDataGridViewAttachments.DataSource = new List<EMAIL_ATTACHMENTS>();
                sfDataGridViewAttachments.DataSource = attachments_;

                // The grid is placed at the list view's position and size, with no editing, no row
                // header and no visible header row.
                sfDataGridViewAttachments.Location = this.lbvSendEmailAttachments.Location;
                sfDataGridViewAttachments.Size = this.lbvSendEmailAttachments.Size;
                sfDataGridViewAttachments.AllowEditing = false;
                sfDataGridViewAttachments.ShowRowHeader = false;
                sfDataGridViewAttachments.HeaderRowHeight = 0;
                sfDataGridViewAttachments.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.Fill;

                try
                {
                    // Column settings are skipped if the columns are not there yet.
                    sfDataGridViewAttachments.Columns["file_path"].Visible = false;

                    sfDataGridViewAttachments.Columns["file_name"].AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.AllCellsExceptHeader;

                    sfDataGridViewAttachments.Columns["view_file"].CellStyle.BackColor = Color.Yellow;
                    sfDataGridViewAttachments.Columns["remove_file"].CellStyle.BackColor = Color.Yellow;
                }
                catch { }


                // Below 1,024,000 bytes the size is shown in KB, from there on in MB, both to two
                // places, followed by the count. 512,000 bytes in two files gives "500 KB : (2)",
                // and 1,024,000 bytes in one file gives "0.98 MB : (1)".
                lblSendEmailAttachmentSize.Text = (totalSizeW < 1024000 ? Math.Round(Convert.ToDouble(totalSizeW) / 1024, 2).ToString() + " KB" : Math.Round(Convert.ToDouble(totalSizeW) / 1024 / 1024, 2).ToString() + " MB") + String.Format(" : ({0})", attachments_.Count);
            }
            catch { }

        }

        private void dataGridViewAttachments_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void sfDataGridViewAttachments_DataSourceChanged(object sender, Syncfusion.WinForms.DataGrid.Events.DataSourceChangedEventArgs e)
        {

        }
    }
}
