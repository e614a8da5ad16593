/*
 * Composes a text message or a voice call to one dispatcher or driver, optionally tied to a load.
 * On load the form fills the sender list from Helper.phones_twilio, the load list from
 * Helper.master_Loads and the fields from the shared textMsg, then openTextMessageDialogue builds
 * the template dictionary and the recipient list. Picking a load or a template runs getText_Data,
 * which puts the template in the body, fills its <<...>> placeholders through
 * get_Load_Text_Message and selects the load's driver as recipient. Send and Call both take the
 * phone from the chosen recipient's text, and act only when both numbers pass the same "+ and 11
 * digits" check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using ELNEBEX.BusinessLogic;
using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.emails;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using Twilio;
using System.Threading.Tasks;
using Twilio.Rest.Api.V2010.Account;
using Twilio.Types;
using Twilio.TwiML.Voice;
using Twilio.TwiML;
using System.Xml.Linq;
namespace ELNEBEX.UI
{
    public partial class frmTextMessages : Form
    {
        /// <summary>
        /// Builds its own window frame: four panels docked to the edges, the top one holding a
        /// title label and minimize, maximize and close buttons, after which the system border is
        /// removed.
        /// </summary>
        public frmTextMessages()
        {
            InitializeComponent();
            this.TopMost = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.BackColor = appColors.lightLightGray;
            // Only radioButton4, which the designer sets as checked, stays visible, so the form
            // offers a single recipient.
            radioButton1.Visible = radioButton2.Visible = radioButton3.Visible = false;
            List<string> borderPanelNames = new List<string>()
            {
                "panelBottomBorder",
                "panelLeftBorder",
                "panelRightBorder",
                "panelTopBorder"
            };
            foreach (string panelName in borderPanelNames)
            {
                Panel panel = new System.Windows.Forms.Panel();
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
                // The top panel is 29 pixels high and in the navy colour; the other three are
                // 7-pixel strips in the light text colour.
                if (panel.Name == "panelTopBorder")
                {
                    panel.Height = 29;
                    panel.Dock = DockStyle.Top;
                    panel.BackColor = appColors.lightNavy2;
                    panel.Location = new Point(0, 0);

                    Label label = new Label();
                    label.Name = "labelELNEBEXVersion2";
                    label.Text = "TalneVik(ELNEBEX) ver. " + Helper.version_ + "  -  Send Messages";
                    label.Location = new Point(3, 7);
                    label.AutoSize = true;
                    label.Size = new Size(263, 17);
                    label.Font = new Font("Microsoft Sans Serif", 10);
                    label.ForeColor = appColors.lightLightGrayText;
                    // Double-clicking the title bar toggles between maximized and normal, like a
                    // standard caption.
                    panel.DoubleClick += new System.EventHandler(this.panelMain_DoubleClick);


                    Button buttonClose = new Button();
                    Button buttonMaximize = new Button();
                    Button buttonMinimize = new Button();

                    // 
                    // buttonClose
                    // 
                    buttonClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
                    buttonClose.BackColor = appColors.closeExitButton;
                    buttonClose.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
                    buttonClose.ForeColor = Color.White;
                    buttonClose.Location = new Point(816, 1);
                    buttonClose.Name = "buttonClose";
                    buttonClose.Size = new Size(37, 26);
                    buttonClose.TabIndex = 2;
                    buttonClose.Text = "X";
                    buttonClose.UseVisualStyleBackColor = false;
                    buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
                    // 
                    // buttonMaximize
                    // 
                    buttonMaximize.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
                    buttonMaximize.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
                    buttonMaximize.Location = new Point(779, 1);
                    buttonMaximize.Name = "buttonMaximize";
                    buttonMaximize.Size = new Size(37, 26);
                    buttonMaximize.TabIndex = 1;
                    buttonMaximize.Text = "[_]";
                    buttonMaximize.UseVisualStyleBackColor = true;
                    buttonMaximize.Click += new System.EventHandler(this.buttonMaximize_Click);
                    // 
                    // buttonMinimize
                    // 
                    buttonMinimize.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
                    buttonMinimize.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
                    buttonMinimize.Location = new Point(742, 1);
                    buttonMinimize.Name = "buttonMinimize";
                    buttonMinimize.Size = new Size(37, 26);
                    buttonMinimize.TabIndex = 0;
                    buttonMinimize.Text = "--";
                    buttonMinimize.UseVisualStyleBackColor = true;
                    buttonMinimize.Click += new System.EventHandler(this.buttonMinimize_Click);

                    buttonMaximize.Visible = buttonMinimize.Visible = buttonClose.Visible = true;

                    panel.Controls.Add(buttonClose);
                    panel.Controls.Add(buttonMaximize);
                    panel.Controls.Add(buttonMinimize);
                    panel.Controls.Add(label);
                    label.BringToFront();
                    label.Visible = true;
                    this.Controls.Add(panel);
                    panel.BringToFront();
                    // Receives the top panel and the form, and runs only after the panel has been
                    // added to the form's controls.
                    moveControl.moveOtherWithMouse(panel, this);

                    buttonClose.BringToFront();
                    buttonMaximize.BringToFront();
                    buttonMinimize.BringToFront();

                    // The buttons are repositioned from the panel's width once it is docked,
                    // replacing the fixed x values set above. For example, with a 736-pixel panel
                    // and 37-pixel buttons they land at x = 622, 659 and 696, so close ends 3
                    // pixels short of the right edge.
                    buttonMinimize.Location = new Point(panel.Width - buttonClose.Width * 3 - 3, 1);
                    buttonMaximize.Location = new Point(panel.Width - buttonClose.Width * 2 - 3, 1);
                    buttonClose.Location = new Point(panel.Width - buttonClose.Width - 3, 1);
                }
                else
                {

                    this.Controls.Add(panel);
                    panel.BringToFront();
                }
            }
            // With no system border, the custom title bar and its three buttons are the only
            // window caption and controls.
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        }
        /// <summary>
        /// Toggles the window state; it is wired to the top panel's DoubleClick.
        /// </summary>
        private void panelMain_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized) this.WindowState = FormWindowState.Normal;
            else this.WindowState = FormWindowState.Maximized;
        }
        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
        /// <summary>
        /// Same toggle as the title-bar double-click, so both routes leave the form in the same
        /// state.
        /// </summary>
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


        /// <summary>
        /// Upper bound on the body length; richTextBoxTextMessagesMessage_TextChanged cuts any
        /// longer text down to it.
        /// </summary>
        int max_text_characters = 1000;
        /// <summary>
        /// Static, so every instance of the form shares it; its sentFrom, sentTo, subject,
        /// LoadNumber and bodyMessage prefill the fields whenever the form loads.
        /// </summary>
        public static emailsSent textMsg = new emailsSent();
        public static List<emailsSent> textMsgs = new List<emailsSent>();
        /// <summary>
        /// Runs in a fixed order: input lists, prefilled values, colours, then the maintenance and
        /// template tables, and last openTextMessageDialogue, which needs master_TemplatesTexts
        /// already loaded.
        /// </summary>
        private void frmTextMessages_Load(object sender, EventArgs e)
        {
            List<System.Windows.Forms.Button> buttons = new List<System.Windows.Forms.Button>()
            {
                btnTextMessagesSend,
                btnTextMessagesClose
            };

            foreach (System.Windows.Forms.Button button in buttons)
            {
                button.BackColor = appColors.lightNavy2;
                button.ForeColor = appColors.lightLightGrayText;
            }

            // The sender list is replaced, not appended to, so reopening the form does not
            // duplicate numbers.
            cmbTextMessagesFrom.Items.Clear();
            cmbTextMessagesFrom.Items.AddRange(Helper.phones_twilio.ToArray());
            cmbTextMessagesFrom.Text = textMsg.sentFrom;

            cmbSendTextLoadNumber.Items.Clear();
            // Each row's LoadNumber is added as a string, in the row order of Helper.master_Loads.
            cmbSendTextLoadNumber.Items.AddRange(Helper.master_Loads.AsEnumerable()
               .Select<System.Data.DataRow, String>(dr => dr["LoadNumber"].ToString())
               .ToList().ToArray());

            richTextBoxTextMessagesMessage.Text = textMsg.bodyMessage;
            cmbTextMessagesFrom.Text = textMsg.sentFrom;
            cmbTextMessagesTo.Text = textMsg.sentTo;
            txtTextMessagesSubject.Text = textMsg.subject;
            cmbSendTextLoadNumber.Text = textMsg.LoadNumber;
            // Clears the "Message Sent" text the designer puts in the notice label, so it only
            // shows after a send or call.
            lblTextMessagesNotice.Text = "";

            // Only the form's direct child controls are recoloured; all the inputs sit directly on
            // the form.
            foreach (var tb in this.Controls.OfType<TextBox>())
            {
                tb.BackColor = appColors.inputs_BackColor;
            }

            foreach (var rtb in this.Controls.OfType<RichTextBox>())
            {
                rtb.BackColor = appColors.inputs_BackColor;
            }

            foreach (var cmb in this.Controls.OfType<ComboBox>())
            {
                cmb.BackColor = appColors.inputs_BackColor;
            }

            // Reloaded on every open because get_Load_Text_Message reads service dates and
            // odometer readings from this table.
            Helper.master_TruckMaintenance = new getData.getDataInputs("TruckMaintenance", null, "").OutPutTable;
            // Each row holds a template name in ListItem and its text in Description.
            master_TemplatesTexts = getData.get_dt("SELECT ListItem,Description FROM tblListItems WHERE Category = 'TextMessageTemplate'");
            openTextMessageDialogue();
        }
        /// <summary>
        /// Raw template rows as read in the Load handler; openTextMessageDialogue turns them into
        /// textMsgTemplates.
        /// </summary>
        DataTable master_TemplatesTexts = new DataTable();
        Dictionary<string, string> cellProviders = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// Maps template name to template text; the template combo shows its keys and the selection
        /// handlers read values from it.
        /// </summary>
        Dictionary<string, string> textMsgTemplates = new Dictionary<string, string>();
        string prior_message = "";
        string phoneTextRegEx = @"\d{10}@[A-Za-z0-9_\-\.]+.\w+";
        /// <summary>
        /// Fills the template combo and the recipient combo from the cached master tables; it only
        /// reads them and loads nothing itself.
        /// </summary>
        private void openTextMessageDialogue()
        {
            // ToDictionary throws ArgumentException if two rows share a ListItem, and that
            // exception leaves the Load handler.
            this.textMsgTemplates = master_TemplatesTexts.AsEnumerable().Select<DataRow, TemplateText<string, string>>(drr => new TemplateText<string, string>(drr["ListItem"].ToString(), drr["Description"].ToString())).ToDictionary(a => a.tName, b => b.tText);
            cmbTextMessagesTemplates.Items.Clear();
            cmbTextMessagesTemplates.Items.AddRange(textMsgTemplates.Keys.ToArray());

            // Each recipient is one string of phone, role, staff or driver number and name joined
            // by two spaces, for example "<phone>  Driver  42  <full name>". Later code depends on
            // this layout: the load handlers look for "Driver  {number}  " and the send and call
            // handlers pull the phone out with a 3-3-4 dashed digit pattern.
            var dispatchers_col = Helper.master_Dispatchers.Rows.Cast<DataRow>().OrderBy(dr => dr["sFirstName"].ToString()).Select<DataRow, String>(dr => string.Join("  ", new[] { format.phoneFormat(dr["sPhone"].ToString()), "Dispatcher", dr["sStaffNumber"].ToString(), $"{dr["sFirstName"].ToString()} {dr["sLastName"].ToString()}" })).ToList();
            var drivers_col = Helper.master_Drivers.Rows.Cast<DataRow>().OrderBy(dr => dr["FullName"].ToString()).Select<DataRow, String>(dr => string.Join("  ", new[] { format.phoneFormat(dr["CellPhone"].ToString()), "Driver", dr["DriverNumber"].ToString(), dr["FullName"].ToString() ?? "" })).ToList();
            // Dispatchers come first, sorted by first name, then drivers sorted by full name.
            var recipients = dispatchers_col.Concat(drivers_col);
            cmbTextMessagesTo.Items.Clear();
            cmbTextMessagesTo.Items.AddRange(recipients.ToList().ToArray());
        }
        /// <summary>
        /// Fills a template's placeholders from the load, its driver, truck, trailer and truck
        /// maintenance rows. It returns "" when the load number matches no row, and it leaves
        /// unknown placeholders as they are.
        /// </summary>
        public string get_Load_Text_Message(string LoadNumber_for_Data, string input_template_message)
        {
            var loadCode = Helper.master_Loads.Select($"LoadNumber = '{LoadNumber_for_Data}'");
            if (loadCode.Count() > 0)
            {
                // Takes the first run of five digits in each address; for "Town, ST 45678" both
                // would give "45678", and an address with none gives "".
                string pickupZip = Regex.Match(loadCode[0]["Stop1"].ToString(), @"\d{5}").Value;
                string deliveryZip = Regex.Match(loadCode[0]["LoadLastStopAddress"].ToString(), @"\d{5}").Value;
                String Load_Pickup_Date = "";
                String Load_Pickup_Time = "";
                String Load_Delivery_Date = "";
                String Load_Delivery_Time = "";
                // A date or time that cannot be formatted leaves its value as "" rather than
                // stopping the fill.
                try
                {
                    Load_Pickup_Date = format.dateFormat_to_display(loadCode[0]["LoadDate"].ToString());
                }
                catch
                { }
                try
                {
                    Load_Pickup_Time = format.timeFormat_to_display(loadCode[0]["LoadTime"].ToString());
                }
                catch
                { }
                try
                {
                    Load_Delivery_Date = format.dateFormat_to_display(loadCode[0]["LoadLastStopDate"].ToString());
                }
                catch
                { }
                try
                {
                    Load_Delivery_Time = format.timeFormat_to_display(loadCode[0]["LoadLastStopTime"].ToString());
                }
                catch
                { }

                String Load_Load_Number = LoadNumber_for_Data;
                String Load_Load_Driver = loadCode[0]["LoadDriver1"].ToString();
                String Load_Load_Truck = loadCode[0]["LoadTruck"].ToString();
                String Load_Load_Trailer = loadCode[0]["LoadTrailer"].ToString();

                // Only the first matching driver, truck or trailer row is used if there are
                // several.
                var TruckCode = Helper.master_Trucks.Select($"TrNumber = '{Load_Load_Truck}'");
                var TrailerCode = Helper.master_Trailers.Select($"TrailNumber = '{Load_Load_Trailer}'");
                var DriverCode = Helper.master_Drivers.Select($"DriverNumber = '{Load_Load_Driver}'");
                // Three views of the same truck's maintenance rows: earliest next service date
                // first, highest odometer first and most recent service date first; each feeds a
                // different placeholder.
                var maintenanceTodo = Helper.master_TruckMaintenance.Select($"Truck_Number = '{Load_Load_Truck}'", "Next_Service_Date ASC");
                var maintenanceOdometer = Helper.master_TruckMaintenance.Select($"Truck_Number = '{Load_Load_Truck}'", "Odometer DESC");
                var maintenanceLast = Helper.master_TruckMaintenance.Select($"Truck_Number = '{Load_Load_Truck}'", "Date DESC");

                // These text defaults survive when no row is found; DateTime.Parse then fails on
                // them below, so the matching day counts stay 0.
                var driver_dl_numberDate = "NO DATE SETUP";
                var driver_med_numberDate = "NO DATE SETUP";
                var truck_numberDate = "NO DATE SETUP";
                var trailer_numberDate = "NO DATE SETUP";

                if (DriverCode.Count() > 0)
                {
                    driver_dl_numberDate = format.dateFormat_to_display(DriverCode[0]["ExpDate"].ToString());
                    driver_med_numberDate = format.dateFormat_to_display(DriverCode[0]["MedicalCardExpDate"].ToString());
                }
                if (TruckCode.Count() > 0)
                {
                    truck_numberDate = format.dateFormat_to_display(TruckCode[0]["TrExpDate"].ToString());
                }
                if (TrailerCode.Count() > 0)
                {
                    trailer_numberDate = format.dateFormat_to_display(TrailerCode[0]["TrailRegExpDate"].ToString());
                }

                var serviceDate = "NO SCHEDULED DATE";
                var odoLastServiced_String = "0";
                var lastServiced_DateTime = "NOT RECORDED";

                if (maintenanceTodo.Count() > 0)
                {
                    serviceDate = format.dateFormat_to_display(maintenanceTodo[0]["Next_Service_Date"].ToString());
                }
                if (maintenanceOdometer.Count() > 0)
                {
                    odoLastServiced_String = maintenanceOdometer[0]["Odometer"].ToString();
                }
                if (maintenanceLast.Count() > 0)
                {
                    // Kept in database format because it is placed straight into the loads filter
                    // below.
                    lastServiced_DateTime = format.dateFormat_to_db(maintenanceLast[0]["Date"].ToString());
                }

                // Picks this truck's loads dated on or after the last service. When no service is
                // recorded the filter becomes "LoadDate IS NULL", so only undated loads are
                // counted.
                var loadsSince = Helper.master_Loads.Select($"LoadTruck = '{Load_Load_Truck}' AND LoadDate " + (lastServiced_DateTime == "NOT RECORDED" ? "IS NULL" : $" >= '{lastServiced_DateTime}'"), $"LoadDate ASC");
                // The estimate starts from the highest recorded odometer and adds loaded and
                // deadhead miles of each load since the last service.
                formatMy fm = new formatMy($"{odoLastServiced_String}", 2, 2);

                var odoLastServiced_Double = fm.DoubleDouble;
                foreach (DataRow loadRow in loadsSince)
                {
                    odoLastServiced_Double += new formatMy($"{loadRow["LoadMappedMileage"].ToString()}", 2, 2).DoubleDouble;
                    odoLastServiced_Double += new formatMy($"{loadRow["LoadMappedDeadHeadMileage"].ToString()}", 2, 2).DoubleDouble;
                }
                // All day and mile values default to 0 and stay 0 when their source text does not
                // parse.
                double driver_DL_until = 0;
                double driver_MED_until = 0;
                double truckTillService = 0;
                double trailerTillService = 0;
                double mileService = 0;
                double mileUntil = 0;
                try
                {
                    // Whole days between today and the expiry date, because both are midnight
                    // values; an expiry ten days out gives 10, a past one gives a negative number.
                    driver_DL_until = ((DateTime.Parse(driver_dl_numberDate) - DateTime.Today).TotalDays);
                }
                catch
                { }
                try
                {
                    driver_MED_until = ((DateTime.Parse(driver_med_numberDate) - DateTime.Today).TotalDays);
                }
                catch
                { }
                try
                {
                    truckTillService = ((DateTime.Parse(truck_numberDate) - DateTime.Today).TotalDays);
                }
                catch
                { }
                try
                {
                    trailerTillService = ((DateTime.Parse(trailer_numberDate) - DateTime.Today).TotalDays);
                }
                catch
                { }
                try
                {
                    // The next service falls 12000 miles after the highest recorded odometer. For
                    // example, odometer 100000 with loads since service of 3000 loaded and 500
                    // deadhead miles gives an estimate of 103500, a next service at 112000 and
                    // 8500 miles to go.
                    mileService = double.Parse(odoLastServiced_String) + 12000;
                }
                catch
                { }
                try
                {
                    mileUntil = mileService - odoLastServiced_Double;
                }
                catch
                { }

                // Two parallel lists: the placeholder at index i is replaced by the value at index
                // i, so an entry added to one must be added to the other at the same position.
                List<string> findThese = new List<string>();
                List<object> replaceWithThese = new List<object>();

                findThese.Add("<<PickUpZipCode>>");
                replaceWithThese.Add(pickupZip);
                findThese.Add("<<ZipCode>>");
                replaceWithThese.Add(deliveryZip);

                findThese.Add("<<LoadNumber>>");
                replaceWithThese.Add(Load_Load_Number);
                findThese.Add("<<PickUpDate>>");
                replaceWithThese.Add(Load_Pickup_Date);
                findThese.Add("<<PickUpTime>>");
                replaceWithThese.Add(Load_Pickup_Time);
                findThese.Add("<<DeliveryDate>>");
                replaceWithThese.Add(Load_Delivery_Date);
                findThese.Add("<<DeliveryTime>>");
                replaceWithThese.Add(Load_Delivery_Time);
                findThese.Add("<<DLDaysToExpiry>>");
                replaceWithThese.Add(driver_DL_until.ToString());
                findThese.Add("<<DLExpiryDate>>");
                replaceWithThese.Add(driver_dl_numberDate);
                findThese.Add("<<MEDDaysToExpiry>>");
                replaceWithThese.Add(driver_MED_until);
                findThese.Add("<<MEDExpiryDate>>");
                replaceWithThese.Add(driver_med_numberDate);
                findThese.Add("<<TruckDaysToExpiry>>");
                replaceWithThese.Add(truckTillService);
                findThese.Add("<<TruckExpiryDate>>");
                replaceWithThese.Add(truck_numberDate);
                findThese.Add("<<TrailerDaysToExpiry>>");
                replaceWithThese.Add(trailerTillService);
                findThese.Add("<<TrailerExpiryDate>>");
                replaceWithThese.Add(trailer_numberDate);

                findThese.Add("<<TruckServiceTitle>>");
                replaceWithThese.Add("Truck Service");
                findThese.Add("<<TrailerServiceTitle>>");
                replaceWithThese.Add("Trailer Service");
                findThese.Add("<<TruckMilesToNextService>>");
                replaceWithThese.Add(mileUntil);
                findThese.Add("<<TruckDateForNextService>>");
                replaceWithThese.Add(serviceDate);
                findThese.Add("<<TruckOdometerNextService>>");
                replaceWithThese.Add(mileService);

                // Replacements run in list order and are case-sensitive; each value is turned into
                // text with ToString, so a double such as 8500 is written as "8500".
                var filledMessage = input_template_message;
                for (int i = 0; i < findThese.Count; i++)
                {
                    filledMessage = filledMessage.Replace(findThese[i], replaceWithThese[i].ToString());
                }
                return filledMessage;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Rebuilds the body and subject for the load in the load combo and points the recipient at
        /// that load's driver; it does nothing when the load box is empty.
        /// </summary>
        private void getText_Data()
        {
            var loadNumber = cmbSendTextLoadNumber.Text;
            if (loadNumber == "")
            {
                return;
            }
            // With a template chosen, the body is reset to the raw template first, so the
            // placeholders are filled afresh and no earlier fill is reused.
            if (cmbTextMessagesTemplates.Text != "")
            {
                string input_template_message = "";
                textMsgTemplates.TryGetValue(cmbTextMessagesTemplates.Text, out input_template_message);
                richTextBoxTextMessagesMessage.Text = input_template_message;
                txtTextMessagesSubject.Text = cmbTextMessagesTemplates.Text;
            }
            try
            {
                // The current body, template or typed text, is passed through the placeholder
                // fill; an unknown load number turns it into "".
                richTextBoxTextMessagesMessage.Text = get_Load_Text_Message(loadNumber, richTextBoxTextMessagesMessage.Text);
            }
            catch
            {
            }
            // Reloads the loads table when it is missing or has fewer than two columns, before the
            // driver lookup below.
            if (Helper.master_Loads == null || Helper.master_Loads.Columns.Count < 2)
            {
                Helper.master_Loads = new getData.getDataInputs("Loads", null, "").OutPutTable;
            }

            var loadCode = Helper.master_Loads.Select($"LoadNumber = '{loadNumber}'");
            var loadDriver = "";
            try
            {
                loadDriver = loadCode[0]["LoadDriver1"].ToString();
            }
            catch
            { }
            // Every matching item is assigned in turn, so the last recipient containing "  Driver
            // {number}  " wins.
            foreach (var recipient in cmbTextMessagesTo.Items)
            {
                if (recipient.ToString().Contains($"  Driver  {loadDriver}  "))
                {
                    cmbTextMessagesTo.Text = recipient.ToString();
                }
            }
            txtTextMessagesSubject.Text = "";
            // The subject always ends as "Load# " plus the load number, for example "Load# 5012",
            // replacing the template name set above.
            txtTextMessagesSubject.Text = (loadNumber == "" ? "" : $"Load# {loadNumber}");
        }

        private void CmbSendTextFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the load box is empty or names no known load, it is set to "Current"; any exception
        /// is discarded.
        /// </summary>
        private void cmbTextMessagesTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var loadCode = Helper.master_Loads.Select($"LoadNumber = '{cmbSendTextLoadNumber.Text}'");
                if (loadCode.Count() < 1 || cmbSendTextLoadNumber.Text == "")
                {
                    cmbSendTextLoadNumber.Text = "Current";
                }

                var toPhone = Regex.Match(cmbTextMessagesTo.Text, @"[0-9]{3}-[0-9]{3}-[0-9]{4}").Value;

                var texttoname = cmbTextMessagesTo.Text.Replace("  ", " ").Split(' ');
            }
            catch
            {
            }
        }

        /// <summary>
        /// Puts the chosen template's text and name into the body and subject, then, if a load is
        /// set, runs the same fill as leaving the load box.
        /// </summary>
        private void cmbTextMessagesTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string input_template_message = "";
                textMsgTemplates.TryGetValue(cmbTextMessagesTemplates.Text, out input_template_message);
                richTextBoxTextMessagesMessage.Text = input_template_message;
                txtTextMessagesSubject.Text = cmbTextMessagesTemplates.Text;

                // The Leave handler is called directly, passing the load combo as sender, to reuse
                // getText_Data.
                if (cmbSendTextLoadNumber.Text != "")
                {
                    cmbSendTextLoadNumber_Leave(cmbSendTextLoadNumber, null);
                }

                var valueOfLoadTextMessagesNumber = cmbSendTextLoadNumber.Text;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects the load's driver as recipient, then runs getText_Data, which fills the template
        /// and sets the subject; drivers are matched only when the load has a non-blank driver.
        /// </summary>
        private void cmbSendTextLoadNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            var loadCode = Helper.master_Loads.Select($"LoadNumber = '{cmbSendTextLoadNumber.Text}'");
            var loadDriver = "";
            if (loadCode.Count() > 0)
            {
                loadDriver = loadCode[0]["LoadDriver1"].ToString();
            }

            if (!string.IsNullOrWhiteSpace(loadDriver))
            {
                foreach (var recipient in cmbTextMessagesTo.Items)
                {
                    if (recipient.ToString().Contains($"Driver  {loadDriver}  "))
                    {
                        cmbTextMessagesTo.Text = recipient.ToString();
                    }
                }
            }

            getText_Data();
        }

        /// <summary>
        /// Leaving the load box refills the message, so a load number typed by hand gets the same
        /// handling as one picked from the list.
        /// </summary>
        private void cmbSendTextLoadNumber_Leave(object sender, EventArgs e)
        {
            getText_Data();
        }

        private void cmbTextMessagesTemplates_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the body length and enforces max_text_characters.
        /// </summary>
        private void richTextBoxTextMessagesMessage_TextChanged(object sender, EventArgs e)
        {
            lblTextMessagesLetterCounter.Text = $"Letter Count:  {richTextBoxTextMessagesMessage.Text.Length }";
            // Assigning Text here raises TextChanged again; the second pass is within the limit
            // and stops. Pasting 1005 characters keeps the first 1000, and Trim may cut trailing
            // spaces, leaving for example 998.
            if (richTextBoxTextMessagesMessage.Text.Length > max_text_characters)
            {
                richTextBoxTextMessagesMessage.Text = richTextBoxTextMessagesMessage.Text.Substring(0, max_text_characters).Trim();
                lblTextMessagesLetterCounter.Text = $"Letter Count:  {richTextBoxTextMessagesMessage.Text.Length }";
            }
        }

        /// <summary>
        /// Places a voice call that speaks the subject and body through Twilio, using a TwiML Say
        /// element; the button is disabled until the call request is done.
        /// </summary>
        private void btnTextMessagesCall_Click(object sender, EventArgs e)
        {
            btnTextMessagesCall.Enabled = false;
            bool carrierName = checkBoxIncludeCarrierName.Checked == true ? true : false;
            bool safetyFooter = checkBoxIncludeSafetyFooter.Checked ? true : false;
            bool dispatchFooter = checkBoxIncludeDispatchFooter.Checked ? true : false;
            // For the "support" user function the hidden carrier-name checkbox is shown; the value
            // was already read above, so it counts from the next click.
            if (Helper.user_function.ToLower() == "support")
            {
                checkBoxIncludeCarrierName.Visible = true;
            }
            string updateInstructions_1 = $"voice";
            List<string> updateURLS_All = new List<string>();
            updateURLS_All.Add("http://www.fleetupdates.example/Setup/Greeting_Neutral_One.mp3");
            updateURLS_All.Add("http://www.fleetupdates.example/Setup/Speed_Watcher.mp3");
            try
            {
                string fromNumber = "";
                string toNumber = "";
                string textMessage_message = "";
                string toPhone = "";
                // With no recipient chosen, nothing is sent and the handler just returns.
                if (!string.IsNullOrWhiteSpace(cmbTextMessagesTo.Text))
                {
                    // Takes the first dashed phone in the recipient text, for example
                    // "555-123-4567"; without one, toPhone is "" and the number check below fails.
                    toPhone = Regex.Match(cmbTextMessagesTo.Text, @"[0-9]{3}\-[0-9]{3}\-[0-9]{4}").Value;

                    try
                    {
                        // Support users always call from a fixed number; other users call from the
                        // chosen From number only if it is in Helper.phones_twilio, else from the
                        // first number in that list.
                        if (Helper.user_function.ToLower() == "support")
                        {
                            fromNumber = "+15555550100";
                            // Prefixes +1 and strips dashes, so a dashed "555-123-4567" becomes
                            // "+15551234567".
                            toNumber = ("+1" + format.phoneFormat(toPhone)).Replace("-", "").Trim().Trim();
                        }
                        else
                        {
                            fromNumber = Helper.phones_twilio.Contains(cmbTextMessagesFrom.Text) ? cmbTextMessagesFrom.Text : Helper.phones_twilio[0];
                            toNumber = ("+1" + format.phoneFormat(toPhone)).Replace("-", "").Trim().Trim();
                        }
                    }
                    catch
                    { }


                    // Subject, three spaces, body, a blank line and Helper.carrier.Item7; the Send
                    // handler builds the text the same way.
                    textMessage_message = txtTextMessagesSubject.Text + "   " + richTextBoxTextMessagesMessage.Text + "\n\n" + Helper.carrier.Item7;
                    // Both numbers must contain a plus followed by 11 digits; "+15551234567"
                    // passes, while a bare "+1" fails and the click ends without a call.
                    if (Regex.IsMatch(fromNumber, @"(\+)+[0-9]{11}") && Regex.IsMatch(toNumber, @"(\+)+[0-9]{11}"))
                    {
                        // Whole-word BOL, DVIR, PTI and ELD are spaced out so the voice reads them
                        // letter by letter.
                        textMessage_message = Regex.Replace(Regex.Replace(Regex.Replace(Regex.Replace(textMessage_message, @"\b(BOL)+\b", "B O L"), @"\b(DVIR)+\b", "D V I R"), @"\b(PTI)+\b", "P T I"), @"\b(ELD)+\b", "E L D");

                        DateTime dtt = DateTime.Now;
                        // Hours 18 to 23 say "evening", 12 to 17 "afternoon", and 0 to 11
                        // "morning"; at 14:00 the call opens with "Good afternoon."
                        string partOfDay = dtt.Hour > 17 ? "evening" : dtt.Hour > 11 ? "afternoon" : "morning";
                        var response = new VoiceResponse();
                        var say = new Say($"Good {partOfDay}.", Say.VoiceEnum.PollyKendraNeural);
                        say.Break("x-weak", "100ms");
                        // Helper.carrier.Item7 is removed from the spoken text and spoken again
                        // only when the carrier-name box is checked.
                        say.W(textMessage_message.Replace(" BOL", " B O L").Replace("ELD", "E L D").Replace(Helper.carrier.Item7, ""));
                        if (carrierName)
                        {
                            say.Break("x-weak", "250ms");
                            say.W(Helper.carrier.Item7);
                        }
                        // Only one footer is spoken: the safety footer wins when both boxes are
                        // checked.
                        if (safetyFooter)
                        {
                            say.Break("x-weak", "250ms");
                            say.W("From the Safety Dept");
                        }
                        else if (dispatchFooter)
                        {
                            say.Break("x-weak", "250ms");
                            say.W("From the Dispatch Dept");
                        }
                        response.Append(say);
                        response.ToString();
                        // twilio_use.start_twilio() runs before each request.
                        twilio_use.start_twilio();

                        List<string> statusSeeker = new List<string>() { "initiated", "answered" };
                        // The TwiML goes inline with the call request, and the status callback
                        // receives POSTs for the "initiated" and "answered" events.
                        var fromTwilio_results = CallResource.Create(
                            to: new PhoneNumber(toNumber),
                            from: new PhoneNumber(fromNumber),
                            twiml: new Twilio.Types.Twiml(response.ToString()),
                            method: Twilio.Http.HttpMethod.Get,
                            statusCallback: new Uri("http://www.fleetupdates.example/Setup"),
                            statusCallbackEvent: statusSeeker,
                            statusCallbackMethod: Twilio.Http.HttpMethod.Post);


                        // The continuation below also re-enables the Send button.
                        lblTextMessagesNotice.Text = "Message Sent.";
                        // The notice stays for three seconds, and is then cleared on the UI
                        // thread while the window stays responsive.
                        System.Threading.Tasks.Task.Delay(3000).ContinueWith(t =>
                        {
                            lblTextMessagesNotice.Text = "";
                            btnTextMessagesSend.Enabled = true;
                        }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
                        return;
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                // Any exception ends the click with no message to the user; the finally block
                // still re-enables the Call button.
                string message = ex.Message;
                return;
            }
            finally
            {
                btnTextMessagesCall.Enabled = true;
            }
        }

        /// <summary>
        /// Sends the subject and body as a text through twilio_use, using the same recipient
        /// parsing and number check as the Call handler.
        /// </summary>
        private void btnTextMessagesSend_Click(object sender, EventArgs e)
        {
            btnTextMessagesSend.Enabled = false;
            try
            {
                string fromNumber = "";
                string toNumber = "";
                string textMessage_message = "";
                string toPhone = "";
                // A blank recipient skips the send; the finally block still restores the button.
                if (!string.IsNullOrWhiteSpace(cmbTextMessagesTo.Text))
                {
                    toPhone = Regex.Match(cmbTextMessagesTo.Text, @"[0-9]{3}\-[0-9]{3}\-[0-9]{4}").Value;

                    try
                    {
                        // The From number is used only if it is in Helper.phones_twilio, else the
                        // first listed number; an empty list throws here, is discarded, and leaves
                        // fromNumber "" so no send follows.
                        fromNumber = Helper.phones_twilio.Contains(cmbTextMessagesFrom.Text) ? cmbTextMessagesFrom.Text : Helper.phones_twilio[0];
                        toNumber = ("+1" + format.phoneFormat(toPhone)).Replace("-", "").Trim().Trim();
                    }
                    catch
                    { }


                    textMessage_message = txtTextMessagesSubject.Text + "   " + richTextBoxTextMessagesMessage.Text + "\n\n" + Helper.carrier.Item7;
                    if (Regex.IsMatch(fromNumber, @"(\+)+[0-9]{11}") && Regex.IsMatch(toNumber, @"(\+)+[0-9]{11}"))
                    {
                        twilio_use.start_twilio();

                        // twilio_use is built from the sender, the recipient and the full message,
                        // and its MessageResponse is read.
                        twilio_use theResponse = new twilio_use(fromNumber, toNumber, textMessage_message);
                        var resource = theResponse.MessageResponse;
                        lblTextMessagesNotice.Text = "Message Sent.";
                        // The worker sleeps three seconds off the UI thread while the loop below
                        // keeps pumping messages, so the window stays responsive but this handler
                        // does not return until the pause ends.
                        BackgroundWorker pauseWorker = new BackgroundWorker();
                        pauseWorker.DoWork += (s, ee) =>
                        {
                            System.Threading.Thread.Sleep(3000);
                        };
                        pauseWorker.RunWorkerCompleted += (s, ee) =>
                        {
                            lblTextMessagesNotice.Text = "";
                            btnTextMessagesSend.Enabled = true;
                        };
                        pauseWorker.RunWorkerAsync();
                        while (pauseWorker.IsBusy) System.Windows.Forms.Application.DoEvents();
                    }
                }
            }
            finally
            {
                // Runs even when the send throws, which then leaves the handler after the button
                // is re-enabled, since there is no catch here.
                lblTextMessagesNotice.Text = "";
                btnTextMessagesSend.Enabled = true;
            }

        }

        /// <summary>
        /// Closes the form, the same as the title-bar close button.
        /// </summary>
        private void btnTextMessagesClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
