/*
 * Sets up a fixed-size dialog where drivers, dispatchers or staff, trucks, trailers and owners are
 * edited, each on its own panel chosen by a radio button. The constructor builds four parallel
 * lists of panels, radios, notice labels and number boxes, where the same index always means the
 * same department, and index 5 (Staff) reuses the dispatcher panel, label and number box. On Load,
 * the department named by deptSelected is checked and its number box gets idSelected. Every panel
 * is then stacked at one spot, owner combo boxes are filled from tblOwners for the current MC
 * number, and Leave handlers are wired for each department. The static helpers at the end convert
 * names, money and percent text between display form and database form.
 */
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmSetupDepts : Form
    {
        /// <summary>
        /// Set to true only while Load fills the owner combo boxes and runs the first
        /// Dept_Selected, so any handler that reads it can tell that setup from later user edits.
        /// </summary>
        bool doNotValueChanged;

        private Drivers theDriver; private Staff theDispatcher; private Trucks thisTruck; private Trailers thisTrailer; private Owners thisOwner;
        /// <summary>
        /// The panel, radio, label and number-box lists are matched by index, so pnls[i],
        /// radios[i], lbls[i] and txts[i] must always stay in the same order.
        /// </summary>
        List<Panel> pnls = new List<Panel>();
        List<RadioButton> radios = new List<RadioButton>();
        List<Label> lbls = new List<Label>();
        List<TextBox> txts = new List<TextBox>();
        List<ComboBox> OwnerComboBoxList = new List<ComboBox>();


        Color panelBackColor = Color.LightSlateGray;
        private string _version = "";
        /// <summary>
        /// Carrier MC number taken from Helper.carrier; it limits every owner query to this
        /// carrier's rows.
        /// </summary>
        private string _MC = "";
        private string tireSize = "295/75-R22.5";
        public frmSetupDepts()
        {
            InitializeComponent();

            // Minimum and maximum are both pinned to this size below, so together with FixedDialog
            // the window cannot be resized.
            Size = new Size(466, 721);
            StartPosition = FormStartPosition.CenterScreen;

            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;

            // The sixth entry repeats panelDispatchers so that index 5, radioButtonStaff, opens
            // the dispatcher panel; lbls and txts repeat their dispatcher control at the same
            // index.
            pnls = new List<Panel>() {
                panelDrivers, panelDispatchers, panelTrucks, panelTrailers, panelOwners, panelDispatchers
            };

            radios = new List<RadioButton>()
            {
                radioButtonDrivers, radioButtonDispatchers, radioButtonTrucks, radioButtonTrailers, radioButtonOwners, radioButtonStaff
            };

            lbls = new List<Label>()
            {
                lblDriverNewNotice, lblDispatcherNewNotice, lblTruckNewNotice, lblTrailerNewNotice, lblOwnerNewNotice, lblDispatcherNewNotice,
            };

            txts = new List<TextBox>()
            {
                txtDriverNumber, txtDispatcherNumber, txtTruckNumber, txtTrailerNumber, txtOwnerNumber, txtDispatcherNumber
            };
            FormBorderStyle = FormBorderStyle.FixedDialog;

            _version = Helper.version_;
            _MC = Helper.carrier.Item1;

            moveControl.moveItselfWithMouse(groupBoxUserLoginSetup);
        }
        private static string sqlValue(string value)
        {
            // Doubles each backslash and each single quote so the text can be placed inside a
            // single-quoted SQL literal, and turns null into an empty string; for example O'Neil
            // becomes O''Neil.
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "''");
        }
        /// <summary>
        /// Must run after OwnerComboBoxList has been filled in Load, otherwise the loop has nothing
        /// to bind.
        /// </summary>
        private void populateOwnerComboBoxList()
        {
            DataTable dtOwnerList = getData.get_dt($@"SELECT *, CONCAT_WS(' ','Owner# ', sStaffNumber,sFirstName,sLastName) AS OwnerDisplay FROM tblOwners WHERE MC_Number = '{ sqlValue(_MC) }' ORDER BY sFirstName ASC");
            foreach (var c in OwnerComboBoxList)
            {
                // Each combo box gets its own copy of the table, so choosing an owner in one box
                // does not move the selection in the other through a shared binding.
                c.DataSource = dtOwnerList.Copy();
                c.ValueMember = "sStaffNumber";
                c.DisplayMember = "OwnerDisplay";
            }
        }
        private void frmSetupDepts_Load(object sender, EventArgs e)
        {
            //prep for first pass++
            var RadioButtonTurnedOn = radios.Where(a => a.Name.Contains(deptSelected)).FirstOrDefault();
            // Takes the first radio in list order whose name contains deptSelected and falls back
            // to Drivers when none matches. It is checked before the CheckedChanged handlers are
            // attached below, so this does not trigger Dept_Selected; that call is made later on
            // purpose.
            if (RadioButtonTurnedOn == null) { RadioButtonTurnedOn = radioButtonDrivers; }
            RadioButtonTurnedOn.Checked = true;
            // The number box at the same index as the chosen radio receives idSelected; for Staff
            // that is index 5, which is txtDispatcherNumber.
            txts[radios.IndexOf(RadioButtonTurnedOn)].Text = idSelected;

            radioButtonDrivers.CheckedChanged += new EventHandler(Dept_Selected);
            radioButtonDispatchers.CheckedChanged += new EventHandler(Dept_Selected);
            radioButtonTrucks.CheckedChanged += new EventHandler(Dept_Selected);
            radioButtonTrailers.CheckedChanged += new EventHandler(Dept_Selected);
            radioButtonOwners.CheckedChanged += new EventHandler(Dept_Selected);
            radioButtonStaff.CheckedChanged += new EventHandler(Dept_Selected);

            string[] p1 = textBox2.Text.Split(',');
            string[] p2 = textBox1.Text.Split(',');

            // textBox2 and textBox1 hold "x,y" and "width,height" text; with fewer than two comma
            // parts the defaults 3,3 and 440 by 630 are used. When there are two parts, both must
            // be integers for int.Parse.
            var stackposition = p1.Length > 1 ? new { X = int.Parse(p1[0].Trim()), Y = int.Parse(p1[1].Trim()) } : new { X = 3, Y = 3 };
            var stacksize = p2.Length > 1 ? new { _width = int.Parse(p2[0].Trim()), _height = int.Parse(p2[1].Trim()) } : new { _width = 440, _height = 630 };

            // Every panel is put at the same place and size and left visible, so the panels lie on
            // top of each other; the shared dispatcher panel is simply processed twice.
            foreach (var pnl in pnls)
            {
                pnl.Location = new Point(stackposition.X, stackposition.Y);
                pnl.Size = new Size(stacksize._width, stacksize._height);
                pnl.Visible = true;
                pnl.BackColor = panelBackColor;
                var LBL = lbls[pnls.IndexOf(pnl)];
                // Centres the panel's notice label near its top; a 440-wide panel with a 100-wide
                // label puts the label at x 170, y 10.
                LBL.Location = new Point(pnl.Width / 2 - (LBL.Width / 2), 10);
            }

            // Copies the driver panel's label, last-date box and save button positions to the
            // matching controls on the other panels, so every panel shares the driver layout.
            label156.Location = label193.Location = label40.Location;
            label123.Location = label40.Location;
            label83.Location = label40.Location;
            mtxtTrailerLast.Location = mtxtOwnerLast.Location = mtxtDriverLast.Location;
            mtxtTruckLast.Location = mtxtDriverLast.Location;
            mtxtDispatcherLast.Location = mtxtDriverLast.Location;

            btnTrailerSaveData.Location = btnOwnerSaveData.Location = btnDriverSaveData.Location;
            btnDriverSaveData.Location = btnDriverSaveData.Location;
            btnDispatcherSaveData.Location = btnDriverSaveData.Location;
            btnTruckSaveData.Location = btnDriverSaveData.Location;


            // Clears the owner text on the truck and trailer panels before the owner lists are
            // bound.
            cmbTrailerOwner.Text = lblTrailerOwner.Text = cmbTruckOwner.Text = lblTruckOwner.Text = "";

            // Fills the dispatcher user-level choices from tblListItems rows in the UserLevels
            // category, in alphabetical order.
            var userLevels = getData.get_dt("SELECT ListItem FROM tblListItems WHERE Category = 'UserLevels' ORDER BY ListItem ASC");
            cmbDispatcher_UserLevel2.Items.Clear();
            cmbDispatcher_UserLevel2.Items.AddRange(userLevels.AsEnumerable().Select(dd => dd["ListItem"].ToString()).ToArray());


            DataTable dtOwnerDisplay = getData.get_dt($@"SELECT *, CONCAT_WS(' ','Owner# ', sStaffNumber,sFirstName,sLastName) AS OwnerDisplay FROM tblOwners WHERE MC_Number = '{ sqlValue(_MC) }' ORDER BY sFirstName ASC");

            doNotValueChanged = true;
            {
                // The owner-changed handler is attached before the data sources are set, so the
                // SelectedValueChanged events raised while binding arrive while doNotValueChanged
                // is still true.
                OwnerComboBoxList = new List<ComboBox>() { cmbTruckOwner, cmbTrailerOwner };
                foreach (var c in OwnerComboBoxList) { c.SelectedValueChanged += new EventHandler(cmbOwner_SelectedValueChange); }
                populateOwnerComboBoxList();

                // Called directly because the radio was checked before its handler was attached;
                // the null event args mean the call comes from here and not from a click.
                Dept_Selected(RadioButtonTurnedOn, null);

                //===============================================driver
                txtDriverFirstName.Leave += new EventHandler(Driver_Leave);
                // Every editable field on a department's panel sends its Leave event to that
                // department's single handler, so any new field must be added to its group here.
                txtDriverLastName.Leave += new EventHandler(Driver_Leave);
                txtDriverAddress.Leave += new EventHandler(Driver_Leave);
                txtDriverCity.Leave += new EventHandler(Driver_Leave);
                txtDriverState.Leave += new EventHandler(Driver_Leave);
                txtDriverZip.Leave += new EventHandler(Driver_Leave);
                txtDriverCellPhone1.Leave += new EventHandler(Driver_Leave);
                txtDriverCellPhone2.Leave += new EventHandler(Driver_Leave);
                txtDriverEmail1.Leave += new EventHandler(Driver_Leave);
                txtDriverNumber.Leave += new EventHandler(Driver_Leave);
                mtxtDriverStart.Leave += new EventHandler(Driver_Leave);
                mtxtDriverLast.Leave += new EventHandler(Driver_Leave);
                txtDriverDispatchPercent.Leave += new EventHandler(Driver_Leave);
                txtDriverPercent.Leave += new EventHandler(Driver_Leave);
                txtDriverLoadedRate.Leave += new EventHandler(Driver_Leave);
                txtDriverEmptyRate.Leave += new EventHandler(Driver_Leave);
                txtDriverFreeEmptyMiles.Leave += new EventHandler(Driver_Leave);
                cmbDriverPayPlan.Leave += new EventHandler(Driver_Leave);

                //===============================================dispatcher
                txtDispatcherFirstName.Leave += new EventHandler(Dispatcher_Leave);
                txtDispatcherLastName.Leave += new EventHandler(Dispatcher_Leave);
                txtDispatcherAddress.Leave += new EventHandler(Dispatcher_Leave);
                txtDispatcherCity.Leave += new EventHandler(Dispatcher_Leave);
                txtDispatcherState.Leave += new EventHandler(Dispatcher_Leave);
                txtDispatcherZip.Leave += new EventHandler(Dispatcher_Leave);
                txtDispatcherCellPhone1.Leave += new EventHandler(Dispatcher_Leave);
                txtDispatcherCellPhone2.Leave += new EventHandler(Dispatcher_Leave);
                txtDispatcherNumber.Leave += new EventHandler(Dispatcher_Leave);
                txtDispatcherEmail1.Leave += new EventHandler(Dispatcher_Leave);
                mtxtDispatcherStart.Leave += new EventHandler(Dispatcher_Leave);
                mtxtDispatcherLast.Leave += new EventHandler(Dispatcher_Leave);
                txtDispatcherEmail2.Leave += new EventHandler(Dispatcher_Leave);
                txtDispatcherPercent.Leave += new EventHandler(Dispatcher_Leave);
                cmbDispatcherPayPlan.Leave += new EventHandler(Dispatcher_Leave);
                txtDispatcherSalary.Leave += new EventHandler(Dispatcher_Leave);
                txtDispatcherHourlyRate.Leave += new EventHandler(Dispatcher_Leave);

                //===============================================truck
                txtTruckVIN.Leave += new EventHandler(Truck_Leave);
                txtTruckMake.Leave += new EventHandler(Truck_Leave);
                txtTruckModel.Leave += new EventHandler(Truck_Leave);
                txtTruckPlate.Leave += new EventHandler(Truck_Leave);
                txtTruckYear.Leave += new EventHandler(Truck_Leave);
                txtTruckNumber.Leave += new EventHandler(Truck_Leave);
                cmbTruckOwner.Leave += new EventHandler(Truck_Leave);
                mtxtTruckStart.Leave += new EventHandler(Truck_Leave);
                mtxtTruckLast.Leave += new EventHandler(Truck_Leave);
                txtTruckTireSize.Leave += new EventHandler(Truck_Leave);
                txtTruckTireCount.Leave += new EventHandler(Truck_Leave);
                txtTruckState.Leave += new EventHandler(Truck_Leave);

                //===============================================trailer
                txtTrailerVIN.Leave += new EventHandler(Trailer_Leave);
                txtTrailerPlate.Leave += new EventHandler(Trailer_Leave);
                txtTrailerNumber.Leave += new EventHandler(Trailer_Leave);
                cmbTrailerOwner.Leave += new EventHandler(Trailer_Leave);
                txtTrailerModel.Leave += new EventHandler(Trailer_Leave);
                txtTrailerMake.Leave += new EventHandler(Trailer_Leave);
                txtTrailerYear.Leave += new EventHandler(Trailer_Leave);
                cmbTrailerType.Leave += new EventHandler(Trailer_Leave);
                mtxtTrailerStart.Leave += new EventHandler(Trailer_Leave);
                mtxtTrailerLast.Leave += new EventHandler(Trailer_Leave);
                txtTrailerTireSize.Leave += new EventHandler(Trailer_Leave);
                txtTrailerTireCount.Leave += new EventHandler(Trailer_Leave);
                txtTrailerState.Leave += new EventHandler(Trailer_Leave);

                //===============================================owner
                txtOwnerFirstName.Leave += new EventHandler(Owner_Leave);
                txtOwnerLastName.Leave += new EventHandler(Owner_Leave);
                txtOwnerAddress.Leave += new EventHandler(Owner_Leave);
                txtOwnerCity.Leave += new EventHandler(Owner_Leave);
                txtOwnerState.Leave += new EventHandler(Owner_Leave);
                txtOwnerZip.Leave += new EventHandler(Owner_Leave);
                txtOwnerCellPhone1.Leave += new EventHandler(Owner_Leave);
                txtOwnerCellPhone2.Leave += new EventHandler(Owner_Leave);
                txtOwnerNumber.Leave += new EventHandler(Owner_Leave);
                txtOwnerEmail1.Leave += new EventHandler(Owner_Leave);
                mtxtOwnerStart.Leave += new EventHandler(Owner_Leave);
                mtxtOwnerLast.Leave += new EventHandler(Owner_Leave);
                txtOwnerEmail2.Leave += new EventHandler(Owner_Leave);

            }
            // From here on, value-change events are treated as user edits.
            doNotValueChanged = false;

        }


        #region func
        /// <summary>
        /// Returns the year as text for a 17-character VIN, and null for any other length or for a
        /// year character that is not in the table.
        /// </summary>
        public string VINyear(string VIN)
        {
            //Source: https://en.wikibooks.org/wiki/Vehicle_Identification_Numbers_(VIN_codes)/Year_code
            if (VIN.Length != 17) { return null; }

            string vinLetterYears = "S|1995,T|1996,V|1997,W|1998,X|1999,Y|2000,1|2001,2|2002,3|2003,4|2004,5|2005,6|2006,7|2007,8|2008,9|2009,A|2010,B|2011,C|2012,D|2013,E|2014,F|2015,G|2016,H|2017,J|2018,K|2019,L|2020,M|2021,N|2022,P|2023,R|2024";
            // Each entry is "character|year"; splitting on ',' and then taking the text after
            // index 2 gives the year.
            foreach (var yeardata in vinLetterYears.Split(","[0]))
            {
                // Compares the tenth VIN character (index 9) without regard to case; a VIN whose
                // tenth character is A gives "2010", and only one year is ever returned for each
                // character.
                if (VIN.Substring(9, 1).ToUpper() == yeardata.Substring(0, 1).ToUpper()) { return yeardata.Substring(2); }
            }
            return null;
        }
        /// <summary>
        /// Trims the text, lowercases it and capitalises the first letter of each word, skipping
        /// the empty pieces left by repeated spaces; "  jOHN   smith " becomes "John Smith". Input
        /// with zero length returns null.
        /// </summary>
        public static string properFormat(string stringToProper)
        {
            if (stringToProper.Length < 1) { return null; }
            stringToProper = stringToProper.Trim().ToLower();
            string[] words = stringToProper.Split(" "[0]);
            string returnStr = "";
            foreach (string j in words)
            {
                if (j.Length == 0) { continue; }
                returnStr += (j.Substring(0, 1).ToUpper() + j.Substring(1)) + " ";
            }
            return returnStr.Trim();
        }
        /// <summary>
        /// Strips $, commas and spaces and keeps the first run of digits, dots and minus signs;
        /// "$1,234.5" becomes "1234.5". Blank input or text with no digits gives "0", and text that
        /// does not parse also gives "0".
        /// </summary>
        public static string moneyFormat_to_db(string toConvertToDollars)
        {
            double returnVal = 0;
            if (!string.IsNullOrWhiteSpace(toConvertToDollars))
            {
                string numbersOnly = Regex.Match(toConvertToDollars.Replace("$", "").Replace(",", "").Replace(" ", "").Trim(), @"[0-9\.\-]{1,}").Value;
                double.TryParse(string.IsNullOrWhiteSpace(numbersOnly) ? "0" : numbersOnly, out returnVal);
            }
            return returnVal.ToString();
        }
        /// <summary>
        /// Follows the same parsing as moneyFormat_to_db but formats with two decimals and
        /// thousands groups; "1234.5" becomes "$ 1,234.50".
        /// </summary>
        public static string moneyFormat_to_display(string toConvertToDollars)
        {
            double returnVal = 0;
            if (!string.IsNullOrWhiteSpace(toConvertToDollars))
            {
                string numbersOnly = Regex.Match(toConvertToDollars.Replace("$", "").Replace(",", "").Replace(" ", "").Trim(), @"[0-9\.\-]{1,}").Value;
                double.TryParse(string.IsNullOrWhiteSpace(numbersOnly) ? "0" : numbersOnly, out returnVal);
            }
            return returnVal.ToString("$ #,##0.00");
        }
        /// <summary>
        /// Any failure to parse, including null input, returns 0 instead of throwing.
        /// </summary>
        public static double toDouble_string(string string_for_double)
        {
            try
            {
                return double.Parse(string_for_double.Replace("$", "").Trim());
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Turns a percent number into a fraction for storage; "12.5%" becomes "0.125".
        /// </summary>
        public static string percentFormat_to_db(string number_string)
        {
            return (toDouble_string(number_string.Replace("%", "")) / 100.00).ToString();
        }
        /// <summary>
        /// Formats a stored fraction as a percent using P2 unless another format is given; "0.125"
        /// is shown as 12.50 percent in the current culture's style.
        /// </summary>
        public static string percentFormat_from_db(string decimal_string, string format_percent_decimals = "")
        {
            var defaultDecimals = "P2";
            var format_percent = format_percent_decimals == "" ? defaultDecimals : format_percent_decimals;
            return (toDouble_string(decimal_string)).ToString(format_percent);
        }
        /// <summary>
        /// Takes a number already written in percent, such as "12.5" or "12.5%", divides it by 100
        /// and formats it the same way as percentFormat_from_db.
        /// </summary>
        public static string percentFormat_from_number(string number_string, string format_percent_decimals = "")
        {
            var defaultDecimals = "P2";
            var format_percent = format_percent_decimals == "" ? defaultDecimals : format_percent_decimals;
            return (toDouble_string(number_string.Replace("%", "")) / 100.00).ToString(format_percent);
        }
        #endregion
    }
}
