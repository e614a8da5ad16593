/*
 * Runs a frameless, always-on-top form for bulk edits to the loads whose numbers are listed in the
 * static selectedLoadNumbers. The constructor builds its own border and title bar with move,
 * minimize, maximize and close controls, because the system frame is removed. On Load, the group
 * boxes are laid out and four combo boxes are bound to copies of the driver, dispatcher, truck and
 * trailer tables; the change panel is shown only when more than one load is selected. The radio
 * buttons choose one edit, and buttonChangeNumberSave_Click turns that choice into either one
 * UPDATE statement or a makeEdits call. A separate two-click flow on the broker panel first lists
 * the current load's stops, then fills and opens an arrival or departure e-mail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.edits;

namespace ELNEBEX.UI
{
    public partial class frmQuickEdits : Form
    {
        public frmQuickEdits()
        {
            InitializeComponent();
            
            // Replaces the designer's form font after InitializeComponent, so controls that
            // inherit the form font pick up the Helper.font_name face.
            this.Font = new Font(Helper.font_name, 10, FontStyle.Regular);
            label3.Text = "Time Zone";
            // The broker button starts in its first stage, where a click loads the stop list;
            // buttonSendBrokerEmailUpdate_Click switches the label to "Send Email" and back again.
            buttonSendBrokerEmailUpdate.Text = "Get\nStops";
            dateTimePicker2.Format = DateTimePickerFormat.Custom;
            // The second picker carries only the time of day; buttonSendBrokerEmailUpdate_Click
            // takes the date from dateTimePicker1 and the time from this one.
            dateTimePicker2.CustomFormat = "hh:mm tt";

            // Four panels make the window frame: the sides and bottom are 7 pixels thick, and the
            // top is a 29-pixel title bar. These stand in for the system border removed at the end
            // of the constructor.
            List<String> panelList = new List<String>();
            panelList.Add("panelBottomBorder");
            panelList.Add("panelLeftBorder");
            panelList.Add("panelRightBorder");
            panelList.Add("panelTopBorder");
            foreach (String panelName in panelList)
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

                    #region paneltop
                    Label labelELNEBEXVersion = new Label();
                    labelELNEBEXVersion.Name = "labelELNEBEXVersion2";
                    labelELNEBEXVersion.Text = "ManageTrucksRight(ELNEBEX) ver. " + Helper.version_;
                    labelELNEBEXVersion.Location = new Point(3, 7);
                    labelELNEBEXVersion.AutoSize = true;
                    labelELNEBEXVersion.Size = new Size(290, 17);
                    labelELNEBEXVersion.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);
                    labelELNEBEXVersion.ForeColor = appColors.lightLightGrayText;

                    // Double-clicking the title bar toggles between maximized and normal, the same
                    // as the maximize button.
                    panel.DoubleClick += panelMain_DoubleClick;

                    Button buttonClose = new Button();
                    Button buttonMaximize = new Button();
                    Button buttonMinimize = new Button();

                    buttonClose.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
                    buttonClose.BackColor = appColors.closeExitButton;
                    buttonClose.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                    buttonClose.ForeColor = System.Drawing.Color.White;
                    // These first locations are placeholders only; they are recomputed from the
                    // panel width once the panel has been docked.
                    buttonClose.Location = new System.Drawing.Point(816, 1);
                    buttonClose.Name = "buttonClose";
                    buttonClose.Size = new System.Drawing.Size(37, 26);
                    buttonClose.TabIndex = 2;
                    buttonClose.Text = "X";
                    buttonClose.UseVisualStyleBackColor = false;
                    buttonClose.Click += new System.EventHandler(buttonClose_Click);
                    // buttonMaximize
                    buttonMaximize.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
                    buttonMaximize.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                    buttonMaximize.Location = new System.Drawing.Point(779, 1);
                    buttonMaximize.Name = "buttonMaximize";
                    buttonMaximize.Size = new System.Drawing.Size(37, 26);
                    buttonMaximize.TabIndex = 1;
                    buttonMaximize.Text = "[_]";
                    buttonMaximize.UseVisualStyleBackColor = true;
                    buttonMaximize.Click += new System.EventHandler(buttonMaximize_Click);
                    // buttonMinimize
                    buttonMinimize.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
                    buttonMinimize.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                    buttonMinimize.Location = new System.Drawing.Point(742, 1);
                    buttonMinimize.Name = "buttonMinimize";
                    buttonMinimize.Size = new System.Drawing.Size(37, 26);
                    buttonMinimize.TabIndex = 0;
                    buttonMinimize.Text = "--";
                    buttonMinimize.UseVisualStyleBackColor = true;
                    buttonMinimize.Click += new System.EventHandler(buttonMinimize_Click);

                    buttonClose.Visible = buttonMaximize.Visible = buttonMinimize.Visible = true;

                    panel.Controls.Add(buttonClose);
                    panel.Controls.Add(buttonMaximize);
                    panel.Controls.Add(buttonMinimize);
                    panel.Controls.Add(labelELNEBEXVersion);
                    labelELNEBEXVersion.BringToFront();
                    labelELNEBEXVersion.Visible = true;

                    this.Controls.Add(panel);
                    panel.BringToFront();
                    // The title panel and the form are passed to moveControl.moveOtherWithMouse.
                    // With FormBorderStyle.None there is no system caption, so this panel has to
                    // provide the window's title-bar behaviour.
                    moveControl.moveOtherWithMouse(panel, this);
                    buttonClose.BringToFront();
                    buttonMaximize.BringToFront();
                    buttonMinimize.BringToFront();
                    // Positions are computed after the panel is docked, because only then is its
                    // width the client width. For example, a 820-pixel panel with 37-pixel buttons
                    // puts minimize at 706, maximize at 743 and close at 780. The Top|Right
                    // anchors keep them in place on resize.
                    buttonMinimize.Location = new System.Drawing.Point(panel.Width - (buttonClose.Width * 3) - 3, 1);
                    buttonMaximize.Location = new System.Drawing.Point(panel.Width - (buttonClose.Width * 2) - 3, 1);
                    buttonClose.Location = new System.Drawing.Point(panel.Width - buttonClose.Width - 3, 1);
                    #endregion paneltop

                }
                else
                {
                    this.Controls.Add(panel);
                    panel.BringToFront();
                }
            }

            // Removing the border also removes the system minimize, maximize and close buttons,
            // which is why the title panel supplies its own. TopMost keeps the form above other
            // windows.
            FormBorderStyle = FormBorderStyle.None;
            TopMost = true;

            moveControl.moveItselfWithMouse(groupBoxChangeNumbers);
        }

        /// <summary>
        /// Toggles maximized and normal state when the custom title bar is double-clicked. It
        /// behaves the same as buttonMaximize_Click.
        /// </summary>
        private void panelMain_DoubleClick(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
            }
            else
            {
                WindowState = FormWindowState.Maximized;
            }
        }
        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }
        private void buttonMaximize_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
            }
            else
            {
                WindowState = FormWindowState.Maximized;
            }
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Lays out and binds the form. Group box placement, colours and the size lock happen
        /// first. The combo boxes are then bound to their tables, and the change panel is shown or
        /// hidden based on how many loads are in selectedLoadNumbers.
        /// </summary>
        private void frmQuickEdits_Load(object sender, EventArgs e)
        {
            int spacing = 18;

            foreach (GroupBox groupbox in Controls.OfType<GroupBox>())
            {
                groupbox.BackColor = appColors.inputs_BackColor2;
                // A box whose designer Left is past 200 is treated as right-column and is snapped
                // to the right edge; every other box snaps to the left. For example, a form 820
                // wide and a box 387 wide gives Left = 820 - 387 - 18 = 415.
                if (groupbox.Left > 200)
                {
                    groupbox.Left = this.Width - groupbox.Width - spacing;
                }
                else
                {
                    groupbox.Left = spacing;
                }
            }
            

            BackColor = appColors.lightNavy2;

            labelQuickEditsHeader.ForeColor = Color.White;
            labelQuickEditsHeader.Left = (this.Width / 2) - ((labelQuickEditsHeader.Width / 2));

            // Making the minimum and maximum sizes equal to the current size fixes the form at its
            // loaded size.
            this.MinimumSize = this.MaximumSize = this.Size;

            {//Doing this to include a DisplayColumn field in our DataTable
            String comboListDisplayColumn = "DisplayColumn";
            // The table is copied before the computed column is added, so the shared
            // Helper.master_Drivers table is not given the extra column. The expression shows text
            // such as "D12 - full name", while ValueMember keeps SelectedValue as the bare driver
            // number that the save handler writes.
            DataTable driversCopy = Helper.master_Drivers.Copy();
            if (!driversCopy.Columns.Contains(comboListDisplayColumn))
                driversCopy.Columns.Add(comboListDisplayColumn, string.Empty.GetType(), "DriverNumber + ' - ' + FullName");
            comboBoxChangeDriverNumber.DataSource = driversCopy;
            comboBoxChangeDriverNumber.DisplayMember = comboListDisplayColumn;
            comboBoxChangeDriverNumber.ValueMember = "DriverNumber";
            }//Doing this to include a DisplayColumn field in our DataTable

            {//Doing this to include a DisplayColumn field in our DataTable
                String comboListDisplayColumn = "DisplayColumn";
                // This is the same copy-and-compute pattern used for dispatchers. The display
                // reads as staff number, first name and last name, and the value is sStaffNumber.
                DataTable dispatchersCopy = Helper.master_Dispatchers.Copy();
                if (!dispatchersCopy.Columns.Contains(comboListDisplayColumn))
                    dispatchersCopy.Columns.Add(comboListDisplayColumn, string.Empty.GetType(), "sStaffNumber + ' - ' + sFirstName + ' ' + sLastName");
                comboBoxChangeDispatcherNumber.DataSource = dispatchersCopy;
                comboBoxChangeDispatcherNumber.DisplayMember = comboListDisplayColumn;
                comboBoxChangeDispatcherNumber.ValueMember = "sStaffNumber";
            }//Doing this to include a DisplayColumn field in our DataTable

            {//Doing this to include a DisplayColumn field in our DataTable
                String comboListDisplayColumn = "DisplayColumn";
                // Trucks are shown as number, year, make and VIN. The value is TrNumber, which the
                // save handler writes into LoadTruck.
                DataTable trucksCopy = Helper.master_Trucks.Copy();
                if (!trucksCopy.Columns.Contains(comboListDisplayColumn))
                    trucksCopy.Columns.Add(comboListDisplayColumn, string.Empty.GetType(), "TrNumber + ' - ' + TrYear + ' ' + TrMake + ' ' + TrVIN");
                comboBoxChangeTruckNumber.DataSource = trucksCopy;
                comboBoxChangeTruckNumber.DisplayMember = comboListDisplayColumn;
                comboBoxChangeTruckNumber.ValueMember = "TrNumber";
            }//Doing this to include a DisplayColumn field in our DataTable

            {//Doing this to include a DisplayColumn field in our DataTable
                String comboListDisplayColumn = "DisplayColumn";
                // Trailers are shown as number, year, make and VIN. The value is TrailNumber,
                // which the save handler writes into LoadTrailer.
                DataTable trailersCopy = Helper.master_Trailers.Copy();
                if (!trailersCopy.Columns.Contains(comboListDisplayColumn))
                    trailersCopy.Columns.Add(comboListDisplayColumn, string.Empty.GetType(), "TrailNumber + ' - ' + TrailYear + ' ' + TrailMake + ' ' + TrailVIN");
                comboBoxChangeTrailerNumber.DataSource = trailersCopy;
                comboBoxChangeTrailerNumber.DisplayMember = comboListDisplayColumn;
                comboBoxChangeTrailerNumber.ValueMember = "TrailNumber";
            }//Doing this to include a DisplayColumn field in our DataTable

            {
                // The count is read from the static selectedLoadNumbers, so the list has to be
                // filled before the form loads. For example, 1 gives "1 Load is currently
                // selected" and 3 gives "3 Loads are currently selected".
                labelChangeSelectedLoadCount.Text = String.Format("{0} {1} currently selected", selectedLoadNumbers.Count, selectedLoadNumbers.Count == 1 ? "Load is" : "Loads are");
                // The edit panel is shown only when two or more loads are selected; with zero or
                // one it stays hidden and no change can be saved from it.
                if (selectedLoadNumbers.Count > 1)
                {
                    groupBoxChangeNumbers.BackColor = System.Drawing.Color.LightGreen;
                    groupBoxChangeNumbers.Size = new System.Drawing.Size(625, 325);
                    foreach (RadioButton radioButton in groupBoxChangeNumbers.Controls.OfType<RadioButton>())
                    {
                        // The two percent radio buttons are made narrower (220) than the
                        // number-changing ones (246), leaving room for their text boxes on the
                        // same row.
                        if (!new List<RadioButton>() {  radioButtonChangeDispatcherPercent, 
                        radioButtonChangeCarrierPercent }.Contains(radioButton))
                        {
                            radioButton.Size = new System.Drawing.Size(246, 20);
                        }
                        else
                        {
                            radioButton.Size = new System.Drawing.Size(220, 20);
                        }
                    }

                    foreach (ComboBox combobox in groupBoxChangeNumbers.Controls.OfType<ComboBox>())
                    {
                        combobox.Size = new System.Drawing.Size(361, 24);
                        // All combo boxes line up just right of the driver radio button. With the
                        // designer values this is 8 + 3 + 246 = 257.
                        combobox.Left = radioButtonChangeDriverNumber.Left + 3 + radioButtonChangeDriverNumber.Width;
                        // This prompt text is checked for by buttonChangeNumberSave_Click. While a
                        // combo box still shows it, that field is not updated.
                        combobox.Text = "Make Your Selection Here";
                    }

                    textBoxChangeCarrierPercent.Left = textBoxChangeDispatcherPercent.Left = radioButtonChangeCarrierPercent.Left + radioButtonChangeCarrierPercent.Width + 3;

                    // Centres the panel horizontally and places it 10 pixels above the bottom of
                    // the form, on top of the group boxes laid out earlier.
                    groupBoxChangeNumbers.Left = (this.Width - groupBoxChangeNumbers.Width) / 2;
                    groupBoxChangeNumbers.Top = this.Height - groupBoxChangeNumbers.Height - 10;

                    button1.Size = button2.Size = new System.Drawing.Size(129, 27);
                    button3.Size = button4.Size = new System.Drawing.Size(129, 50);

                    groupBoxChangeNumbers.Visible = true;

                    // Called by hand so that the heading label and the orange highlight match the
                    // driver option, which the designer sets as checked by default.
                    RadioButton_Changed(radioButtonChangeDriverNumber, null);
                }
                else
                {
                    groupBoxChangeNumbers.Visible = false;
                }
                
            }
            
        }

        /// <summary>
        /// A static list shared across the program. It holds the load numbers that this form edits
        /// and reports in its labels. Callers set it before opening the form.
        /// </summary>
        public static List<String> selectedLoadNumbers = new List<string>();

        /// <summary>
        /// Shifts a date-time by a US zone's hour offset. It returns either the value minus the
        /// zone's offset or, when toUTC is true, the value plus the offset of the paired standard
        /// or daylight zone. timeZone must not be null, because ToUpper would throw. An unknown
        /// zone gives an offset of 0.
        /// </summary>
        public static DateTime getTimeFromOrToUTC(String timeZone, Object dateAffected, Boolean toUTC)
        {
            // The daylight-saving choice comes from the machine's current local clock, not from
            // the date being converted.
            Boolean dst = DateTime.Now.IsDaylightSavingTime();

            DateTime convertDate;
            // Text that cannot be parsed becomes DateTime(1,1,1). The checks below leave that
            // value unshifted, so the method returns it as-is.
            DateTime tempValue = DateTime.TryParse(dateAffected.ToString(), out convertDate) ?  convertDate : new DateTime(1, 1, 1);

            var zoneOffsets = new Dictionary<String, int> { { "EDT", 4 }, { "EST", 5 }, { "CDT", 5 }, { "CST", 6 }, { "MDT", 6 }, { "MST", 7 }, { "PDT", 7 }, { "PST", 8 } };
            int targetZoneToInt;
            int oppositeZoneToInt;
            zoneOffsets.TryGetValue(timeZone.ToUpper(), out targetZoneToInt);
            // Swaps S and D to pick the other variant of the zone. For example, with daylight
            // saving in effect, "CST" gives target 6 and "CDT" gives opposite 5. A 10:00 input
            // then returns 04:00 when toUTC is false, or 15:00 when it is true.
            zoneOffsets.TryGetValue(dst ? timeZone.ToUpper().Replace("S", "D") : timeZone.ToUpper().Replace("D", "S"), out oppositeZoneToInt);
            DateTime retVal = new DateTime(1, 1, 1);
            DateTime retOppositeVal = new DateTime(1, 1, 1); 
            if (tempValue != new DateTime(1, 1, 1)) //12:00 AM = 0:00:00
            {
                retVal = tempValue.AddHours(0 - targetZoneToInt);
            }
            if (tempValue != new DateTime(1, 1, 1)) //12:00 AM = 0:00:00
            {
                retOppositeVal = tempValue.AddHours(oppositeZoneToInt);
            }
            return toUTC ? retOppositeVal : retVal;
        }

        /// <summary>
        /// Works in two stages on the same button, and a radio button for Arrival or Departure must
        /// be checked first or nothing happens. If the stop combo has no DataSource, the click only
        /// loads the stops. Otherwise it builds and opens the e-mail, then resets the panel to the
        /// first stage.
        /// </summary>
        private void buttonSendBrokerEmailUpdate_Click(object sender, EventArgs e)
        {
            if (Form1.currentLoad?.Load != null)
            {
                String stopState = "";
                if (radioButton1.Checked) //Arrival
                {
                    stopState = "Arrive";
                }
                else if (radioButton2.Checked) //Departure
                {
                    stopState = "Depart";
                }
                else
                {
                    return;
                }

                if (comboBoxSelectStop.DataSource == null)
                {
                    List<String> stopsList = new List<string>();
                    // Reads up to 12 stops from the current load. Each stop's address, date, time
                    // and zone are joined with '|'. A stop whose four parts are all empty
                    // collapses to "|||" and is skipped, so gaps in numbering are dropped.
                    for (int i = 0; i < 12; i++)
                    {
                        string combinedAddress =  Form1.currentLoad.Load?[String.Format("Stop{0}", i + 1)]?.ToString() + "|" 
                            + Form1.currentLoad.Load?[String.Format("Stop{0}_Date", i + 1)]?.ToString() + "|" 
                            + Form1.currentLoad.Load?[String.Format("Stop{0}_Time", i + 1)]?.ToString() + "|"
                            + Form1.currentLoad.Load?[String.Format("Stop{0}_TimeZone", i + 1)]?.ToString();
                        if (!String.IsNullOrWhiteSpace(combinedAddress.Replace("|", "")))
                        {
                            stopsList.Add(combinedAddress);
                        }
                    }
                    var availableStops = stopsList.Select(stopLine => new { stopLine, stopFields = stopLine.Split('|').ToList() })
                        .Select(a => new
                        {
                            stAddress = a.stopFields[0],
                            stDate = a.stopFields[1],
                            stTime = a.stopFields[2],
                            stTimeZone = a.stopFields[3]
                        }).ToList();

                    // With no stops, the button stays in its first stage. Binding the list makes
                    // SelectedValue the stop's zone, which comboBoxSelectStop_SelectedValueChanged
                    // uses to fill in the pickers and the zone label.
                    if (availableStops.Count == 0) return;
                    comboBoxSelectStop.DataSource = availableStops;
                    comboBoxSelectStop.DisplayMember = "stAddress";
                    comboBoxSelectStop.ValueMember = "stTimeZone";

                    buttonSendBrokerEmailUpdate.Text = "Send\nEmail";

                    return;
                }

                String brokerEmail = Form1.currentLoad.Load.LoadBrokerEmail;
                String loadNumber = Form1.currentLoad.Load.LoadNumber;
                String selectedStop = comboBoxSelectStop.Text;

                String timeZone = comboBoxSelectStop.SelectedValue?.ToString();

                // Combines the date from dateTimePicker1 with the time from dateTimePicker2 into
                // one value. Both are formatted into a text string and then parsed again.
                DateTime theTime = DateTime.Parse(String.Format("{0:yyyy-MM-dd} {1:HH:mm:ss}", dateTimePicker1.Value, dateTimePicker2.Value));

                string EmailMessageSubject = stopState == "Arrive" ? "Arrival" : "Departure";
                getTimeFromOrToUTC(timeZone, theTime, false);
                // Switches the stop's zone to the standard or daylight variant that matches the
                // current clock before it is turned into the full zone name for the message.
                timeZone = DateTime.Now.IsDaylightSavingTime() ? timeZone.ToUpper().Replace("S", "D") : timeZone.ToUpper().Replace("D", "S");
                string tZoneFull = TimeZoneToDisplay(timeZone);
                DateTime tempValue = theTime;

                // frmEmail is given its recipients, subject, body and caption through static
                // fields, all set before the instance is created and shown.
                frmEmail.emailTo = new List<string>() { brokerEmail };
                frmEmail.emailFrom = Helper.carrier.Item4.compEmail;
                frmEmail.emailCC = new List<string>();
                frmEmail.emailBCC = new List<string>();
                frmEmail.emailSubject = EmailMessageSubject + " Notice - Load# " + loadNumber;
                frmEmail.emailAttachments = new System.Collections.Generic.List<string>();
                frmEmail.emailMessage = String.Format("{0} location: {1}\n{2} time: {3:MM/dd/yyyy hh:mm tt} {4}\n\nThank you for your business",
                    EmailMessageSubject, selectedStop, EmailMessageSubject, tempValue, tZoneFull);
                frmEmail.emailCompanyCaption = Helper.carrier.Item7 + "\nMC: " + Helper.carrier.Item1 + "\nPhone: " + Helper.carrier.Item4.compPhone;

                frmEmail emailForm = new frmEmail();
                emailForm.Show();

                // Clearing the binding returns the button to its "Get Stops" stage, so the next
                // click reads the stops from the load again.
                comboBoxSelectStop.DataSource = null;
                comboBoxSelectStop.Text = "";
                buttonSendBrokerEmailUpdate.Text = "Get\nStops";
                label3.Text = "Time Zone";
            }
        }

        /// <summary>
        /// When a stop is chosen, this shows its zone name in label3 and sets both pickers to the
        /// current time in that zone. The result is UtcNow minus the zone's hour offset. For
        /// example, 17:00 UTC with "CST" during daylight saving becomes "CDT", an offset of 5,
        /// giving 12:00.
        /// </summary>
        private void comboBoxSelectStop_SelectedValueChanged(object sender, EventArgs e)
        {
            // A missing or blank zone becomes "NONE". This has no S or D to swap, so it reaches
            // the default case and uses the machine's own offset.
            String timeZone = comboBoxSelectStop.SelectedValue?.ToString() ?? "NONE";
            if (String.IsNullOrWhiteSpace(timeZone)) timeZone = "NONE";
            String tZoneFull = TimeZoneToDisplay(timeZone);
            label3.Text = tZoneFull;

            bool dst = DateTime.Now.IsDaylightSavingTime();
            timeZone = dst ? timeZone.Replace("S", "D") : timeZone.Replace("D", "S");

            DateTime UTCTime = DateTime.UtcNow;
            DateTime timeNow = DateTime.Now;
            // Hours between UTC and local time, rounded to one decimal. A machine at UTC-5 gives
            // 5.0, so the default case produces local time.
            double realTZ = Math.Round(UTCTime.Subtract(timeNow).TotalHours, 1);
            double calcTime;
            switch (timeZone)
            {
                //Eastern...  Standard = -5, Daylight = -4
                case "EST":
                    calcTime = 5.0;
                    break;
                case "EDT":
                    calcTime = 4.0;
                    break;
                //Central...  Standard = -6, Daylight = -5
                case "CST":
                    calcTime = 6.0;
                    break;
                case "CDT":
                    calcTime = 5.0;
                    break;
                //Mountain...  Standard = -7, Daylight = -6
                case "MST":
                    calcTime = 7.0;
                    break;
                case "MDT":
                    calcTime = 6.0;
                    break;
                //Pacific...  Standard = -8, Daylight = -7
                case "PST":
                    calcTime = 8.0;
                    break;
                case "PDT":
                    calcTime = 7.0;
                    break;
                default:
                    calcTime = realTZ;
                    break;
            }

            dateTimePicker1.Value = dateTimePicker2.Value = UTCTime.AddHours(0 - calcTime);
        }

        /// <summary>
        /// Maps the first letter of a zone code to a region name for labels and the e-mail. "CDT"
        /// and "CST" both give "Central". Blank input becomes "NONE", whose "N" matches no case and
        /// returns an empty string.
        /// </summary>
        private static String TimeZoneToDisplay(String tZone)
        {
            if (String.IsNullOrWhiteSpace(tZone)) tZone = "NONE";
            String tZoneFull = "";
            switch (tZone.Substring(0, 1).ToUpper())
            {
                case "E":
                    tZoneFull = "Eastern:";
                    break;
                case "C":
                    tZoneFull = "Central";
                    break;
                case "M":
                    tZoneFull = "Mountain";
                    break;
                case "P":
                    tZoneFull = "Pacific";
                    break;
                default:
                    tZoneFull = "";
                    break;
            }
            return tZoneFull;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; for example, a'b
        /// becomes a''b. Null becomes an empty string.
        /// </summary>
        private static String sqlQuote(String value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Applies the single checked edit to every load in selectedLoadNumbers. The branches are
        /// checked in order and the first match wins. The six field and percent options fill the
        /// SET placeholder in one UPDATE and run it only when shouldUpdate is set. The four invoice
        /// and factor options call makeEdits directly instead.
        /// </summary>
        private void buttonChangeNumberSave_Click(object sender, EventArgs e)
        {
            // laphaLokhu is a placeholder that each branch replaces with its SET clause. The WHERE
            // clause limits rows to the carrier value in Helper.carrier.Item1 and the listed load
            // numbers. For example, driver D7 on loads 101 and 102 gives "SET LoadDriver1 = 'D7'
            // WHERE LoadThisCo = '…' AND LoadNumber IN('101','102') AND LoadDriver1SettleAddress
            // IS NULL".
            String updateThisQRY = "UPDATE tblLoads1 SET laphaLokhu WHERE LoadThisCo = '" + sqlQuote(Helper.carrier.Item1)
                + "' AND LoadNumber IN('" + String.Join("','", selectedLoadNumbers.Select(n => sqlQuote(n)).ToArray()) + "')";

            String qryVal = "";
            Boolean shouldUpdate = false;

            if (radioButtonChangeDriverNumber.Checked && comboBoxChangeDriverNumber.SelectedValue != null)
            {
                qryVal = comboBoxChangeDriverNumber.SelectedValue.ToString();
                // The settle-address test keeps the update to loads whose driver side has not been
                // settled, which matches label5's note. The truck and trailer branches add no such
                // condition.
                updateThisQRY = updateThisQRY.Replace("laphaLokhu", "LoadDriver1 = '" + sqlQuote(qryVal) + "'") + " AND LoadDriver1SettleAddress IS NULL";
                // If the combo still shows the "Make Your Selection" prompt, shouldUpdate stays
                // false and the statement is built but never run.
                if (!comboBoxChangeDriverNumber.Text.Contains("Make Your Selection")) { shouldUpdate = true; }
            }
            else if (radioButtonChangeDispatcherNumber.Checked && comboBoxChangeDispatcherNumber.SelectedValue != null)
            {
                qryVal = comboBoxChangeDispatcherNumber.SelectedValue.ToString();
                updateThisQRY = updateThisQRY.Replace("laphaLokhu", "LoadDispatcher = '" + sqlQuote(qryVal) + "'") + " AND LoadDispatcherSettleAddress IS NULL";
                if (!comboBoxChangeDispatcherNumber.Text.Contains("Make Your Selection")) { shouldUpdate = true; }
            }
            else if (radioButtonChangeTruckNumber.Checked && comboBoxChangeTruckNumber.SelectedValue != null)
            {
                qryVal = comboBoxChangeTruckNumber.SelectedValue.ToString();
                updateThisQRY = updateThisQRY.Replace("laphaLokhu", "LoadTruck = '" + sqlQuote(qryVal) + "'");
                if (!comboBoxChangeTruckNumber.Text.Contains("Make Your Selection")) { shouldUpdate = true; }
            }
            else if (radioButtonChangeTrailerNumber.Checked && comboBoxChangeTrailerNumber.SelectedValue != null)
            {
                qryVal = comboBoxChangeTrailerNumber.SelectedValue.ToString();
                updateThisQRY = updateThisQRY.Replace("laphaLokhu", "LoadTrailer = '" + sqlQuote(qryVal) + "'");
                if (!comboBoxChangeTrailerNumber.Text.Contains("Make Your Selection")) { shouldUpdate = true; }
            }
            else if (radioButtonChangeCarrierPercent.Checked && Double.TryParse(textBoxChangeCarrierPercent.Text.Replace("%", "").Trim(), out double convertedPercent))
            {
                if (convertedPercent > 0)
                {
                    // Input such as "12.00 %" parses to 12 and is stored as the fraction '0.120'
                    // in LoadDispatchPercent. Zero or negative input causes no update.
                    updateThisQRY = updateThisQRY.Replace("laphaLokhu", String.Format("LoadDispatchPercent = '{0:0.000}'", convertedPercent / 100)) + " AND LoadDriver1SettleAddress IS NULL";
                    shouldUpdate = true;
                }
            }
            else if (radioButtonChangeDispatcherPercent.Checked && Double.TryParse(textBoxChangeDispatcherPercent.Text.Replace("%", "").Trim(), out double dispConvertedPercent))
            {
                if (dispConvertedPercent > 0)
                {
                    // Input such as "3.00 %" is stored as '0.030' in LoadDispatchFee, only for
                    // loads whose dispatcher side is unsettled.
                    updateThisQRY = updateThisQRY.Replace("laphaLokhu", String.Format("LoadDispatchFee = '{0:0.000}'", dispConvertedPercent / 100)) + " AND LoadDispatcherSettleAddress IS NULL";
                    shouldUpdate = true;
                }
            }
            else if (radioButtonDoNotInvoice.Checked)
            {
                if (selectedLoadNumbers != null)
                {
                    // An empty second argument applies the flag; "Yes" is passed by the Reverse
                    // branch. These branches leave shouldUpdate false, so the UPDATE below is not
                    // run for them.
                    makeEdits.doNotInvoice(selectedLoadNumbers, "");
                    // Helper.updateLoadsNow is set to "Yes" after every write made from this form.
                    Helper.updateLoadsNow = "Yes";
                }
            }
            else if (radioButtonDoNotInvoiceReverse.Checked)
            {
                if (selectedLoadNumbers != null)
                {
                    makeEdits.doNotInvoice(selectedLoadNumbers, "Yes");
                    Helper.updateLoadsNow = "Yes";
                }
            }
            else if (radioButtonDoNotFactor.Checked)
            {
                if (selectedLoadNumbers != null)
                {
                    makeEdits.doNotFactor(selectedLoadNumbers, "");
                    Helper.updateLoadsNow = "Yes";
                }
            }
            else if (radioButtonDoNotFactorReverse.Checked)
            {
                if (selectedLoadNumbers != null)
                {
                    makeEdits.doNotFactor(selectedLoadNumbers, "Yes");
                    Helper.updateLoadsNow = "Yes";
                }
            }

            if (shouldUpdate)
            {
                updateData.updateQRY(updateThisQRY);
                Helper.updateLoadsNow = "Yes";
            }
        }

        /// <summary>
        /// Rewrites a percent box when focus leaves it. Whole-number input is divided by 100 and
        /// then shown with the "%" format specifier, which multiplies by 100 again. For example,
        /// "12" becomes 0.12 and displays "12.00 %". Zero, negative or non-numeric text becomes 0
        /// and displays ".00 %", which the save handler then ignores.
        /// </summary>
        private void TextBox_Leave(object sender, EventArgs e)
        {
            TextBox percentBox = sender as TextBox;
            var number = Double.TryParse((sender as TextBox).Text.Replace("%", "").Trim(), out double sumAmount) ? (sumAmount > 0 ? sumAmount / 100 : 0) : 0;
            percentBox.Text = number.ToString("#.00 %");
        }

        /// <summary>
        /// Shared CheckedChanged handler for every radio button in the change panel. It fires for
        /// both the button being unchecked and the one being checked. Both update the heading text,
        /// but only the checked button changes the highlight.
        /// </summary>
        private void RadioButton_Changed(object sender, EventArgs e)
        {
            RadioButton radBtn = sender as RadioButton;

            String radioButtonChecked = "";
            switch (radBtn.Name)
            {
                case "radioButtonChangeDispatcherNumber":
                    radioButtonChecked = "Changing Load Dispatcher";
                    break;
                case "radioButtonChangeTruckNumber":
                    radioButtonChecked = "Changing Load Truck";
                    break;
                case "radioButtonChangeTrailerNumber":
                    radioButtonChecked = "Changing Load Trailer";
                    break;
                case "radioButtonChangeDriverNumber":
                    radioButtonChecked = "Changing Load Driver";
                    break;
                case "radioButtonDoNotInvoice":
                    radioButtonChecked = "Do Not Invoice";
                    break;
                case "radioButtonDoNotFactor":
                    radioButtonChecked = "Do Not Factor";
                    break;
                case "radioButtonDoNotInvoiceReverse":
                    radioButtonChecked = "Reverse Do Not Invoice";
                    break;
                case "radioButtonDoNotFactorReverse":
                    radioButtonChecked = "Reverse Do Not Factor";
                    break;
                case "radioButtonChangeCarrierPercent":
                    radioButtonChecked = "Change Carrier Percentage";
                    break;
                case "radioButtonChangeDispatcherPercent":
                    radioButtonChecked = "Change Dispatcher Percentage";
                    break;
                default:
                    break;
            }

            labelChangeDepartmentLabel.Text = radioButtonChecked + String.Format(" On {0} Load{1}", selectedLoadNumbers.Count, selectedLoadNumbers.Count == 1 ? "" : "s");

            // Sets the heading, for example "3 Loads: Changing Load Truck". A button name not
            // listed above leaves only the count.
            labelChangeDepartmentLabel.Text = String.Format("{0} Load{1}: ", selectedLoadNumbers.Count, selectedLoadNumbers.Count == 1 ? "" : "s") + radioButtonChecked;

            if (radBtn.Checked)
            {
                // Each checked event switches the heading background between orange and the panel
                // colour.
                if (labelChangeDepartmentLabel.BackColor == groupBoxChangeNumbers.BackColor)
                {
                    labelChangeDepartmentLabel.BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Orange);
                }
                else { labelChangeDepartmentLabel.BackColor = groupBoxChangeNumbers.BackColor; }
                // The checked button turns orange and every other radio button in the panel goes
                // back to the panel colour, so only the current choice is highlighted.
                radBtn.BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Orange);
                foreach (RadioButton item in groupBoxChangeNumbers.Controls.OfType<RadioButton>())
                {
                    if (item != radBtn)
                    {
                        item.BackColor = groupBoxChangeNumbers.BackColor;
                    }
                }
            }
        }
    }
}
