/*
 * Records staff clock-in and clock-out punches in tblTimeClock. For admin users it also shows
 * worked hours, builds a pay stub and edits raw punches. On load, recent punches go into the
 * hidden grid dgvTimeHolder. getUpdatedFormattedTimes pairs each ClockIn with the next punch of
 * the same staff into _timesExtended, which getEmployeeHours and perPeriodHours filter for the
 * typed staff number. Hours and pay come from setting static members of
 * settleEmployee.EmployeeHours and EmployeePay, creating an instance, then reading static results.
 * Get PayStub fills pChk, which Print Paystub then uses to save a PDF and a tblPayRoll row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.settlements;
using ELNEBEX.DataAccess;

namespace ELNEBEX.UI {
	/// <summary>
	/// Fields below carry state between event handlers, so the order in which the user triggers
	/// handlers decides what each one sees.
	/// </summary>
	public class Clock_In_Form : Form {
		/// <summary>
		/// Raw punches sorted by StaffID then ClockDateTime; rebuilt by getUpdatedFormattedTimes,
		/// and an empty table makes TxtEmployNum_Leave rebuild it.
		/// </summary>
		DataTable _theTimes		 = new DataTable();
		/// <summary>
		/// Never filled; binding it to the display grid blanks the previous staff member's rows.
		/// </summary>
		DataTable _placeHolder	 = new DataTable();
		/// <summary>
		/// One row per ClockIn with its paired clock-out time and hours; this is the table every
		/// hours calculation filters by StaffID.
		/// </summary>
		DataTable _timesExtended = new DataTable();
		/// <summary>
		/// Rebuilt by each perPeriodHours call with only positive-hour days, then handed to
		/// EmployeeHours.hours_ by regularAndOverTimeHours.
		/// </summary>
		List<settleEmployee.employeeDateAndHours> thisEmpHours = new List<settleEmployee.employeeDateAndHours>();

		/// <summary>
		/// Scratch values shared by the punch-editing handlers; each handler overwrites them before
		/// use.
		/// </summary>
		string staff_id = "";
		string timeDate = "";
		string timeTime = "";
		string inOrOut  = "";
		/// <summary>
		/// Holds the TimeClockID of the row being saved, or null for a row that was never stored.
		/// </summary>
		string recordID = "";

		/// <summary>
		/// Replaced on every Get PayStub click and filled only on the second click; Print Paystub
		/// reads whatever is here, so it needs a completed Get PayStub first.
		/// </summary>
		BusinessLogic.settlements.payCheck pChk = new BusinessLogic.settlements.payCheck();

		/// <summary>
		/// Staff number whose last-payroll labels are already loaded, so reopening the panel for
		/// the same staff skips the tblPayRoll query.
		/// </summary>
		string activeStaff = "";
		/// <summary>
		/// Both tax tables are loaded once in the constructor and passed to EmployeePay for every
		/// pay stub.
		/// </summary>
		DataTable dt_Exemptions_Fed;
		DataTable dt_TaxTable_Fed;
		/// <summary>
		/// Starts as the current year but is replaced in updateTables_to_run_payroll before the tax
		/// tables are queried.
		/// </summary>
		string currentTaxYear = DateTime.Now.Year.ToString();

		/// <summary>
		/// Setup runs in a fixed order: grid styling, layout, tax tables, staff dropdown, colours,
		/// then registration in Helper.appWindowsOpen.
		/// </summary>
		public Clock_In_Form() {
			InitializeComponent();
			btnClockInClockInOrOut.Enabled = false;
			dgvClockInShowTimes.BackgroundColor = Color.LightSkyBlue;
			dgvClockInShowTimes.RowHeadersVisible = false;
			dgvClockInShowTimes.AllowUserToAddRows = true;
			dgvClockInShowTimes.AllowUserToResizeColumns = false;
			dgvClockInShowTimes.AllowUserToResizeRows = false;
			dgvClockInShowTimes.ReadOnly = true;
			dgvClockInShowTimes.EnableHeadersVisualStyles = false;
			dgvClockInShowTimes.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dgvClockInShowTimes.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 10, FontStyle.Bold);
			dgvClockInShowTimes.ColumnHeadersDefaultCellStyle.BackColor = Color.Navy;
			dgvClockInShowTimes.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
			dgvClockInShowTimes.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dgvClockInShowTimes.DefaultCellStyle.Font = new Font(Helper.font_name, 10, FontStyle.Regular);
			dgvClockInShowTimes.AlternatingRowsDefaultCellStyle.BackColor = Color.LightGray;
			// The wage-calculator panel and the hours grid share one rectangle; BringToFront and
			// SendToBack in the admin buttons decide which one shows.
			panel1.Location    = dgvClockInShowTimes.Location = new Point(301, 28);
			panel1.Size        = dgvClockInShowTimes.Size	  = new Size(407, 222);
			lblClockInHours.AutoSize = false;
			lblClockInHours.Size	 = new Size(408, 45);
			lblClockInHours.Visible  = false;
			// Each tick hides or shows lblClockInHours based on its text, so the label follows
			// whatever the handlers write into it.
			timerClock.Start();
			label7.Text = lblClockInHours.Text = "";
			textBox4.Visible = false;
			textBox4.BorderStyle = BorderStyle.None;
			// With both pickers on today, the first period total covers only today until an admin
			// changes the range.
			dtpClockInFrom.Value = dtpClockInTo.Value = DateTime.Today;
			groupBox1.MaximumSize = new Size(408, 94);
			groupBox1.MinimumSize = new Size(378, 94);
			// groupBox1's Minimum/Maximum sizes clamp the width to 378–408; lblClockInHours was
			// just set to 408, so the box becomes 408 wide.
			try {
				groupBox1.Width = lblClockInHours.Width;
			}
			catch {
				// no need to throw an error here
			}

			// Must run before any pay stub is computed, since btnGetPayStub_Click passes these
			// tables to EmployeePay.
			updateTables_to_run_payroll();

			labelShowEditor.BackColor = Color.AliceBlue;
			this.MaximumSize		  = new Size(755, 515);
			this.MinimumSize          = new Size(755, 515);


			labelShowEditor.AutoSize  = false;
			labelShowEditor.Left	  = 0;
			labelShowEditor.Width     = this.Width;
			// set textbox colors
			List<TextBox> lstTextBoxes = new List<TextBox>();
			lstTextBoxes.Add(txtEmployNum);
			lstTextBoxes.Add(txtEmployPass);
			lstTextBoxes.Add(textBox1);
			lstTextBoxes.Add(textBox2);
			lstTextBoxes.Add(textBox3);
			// Each of these textboxes loses its border and gets a one-pixel white rectangle drawn
			// once onto its window handle.
			foreach (TextBox tb in lstTextBoxes) {
				tb.BorderStyle = BorderStyle.None;
				tb.BackColor   = Color.LightSkyBlue;
				Pen p		   = new Pen(Color.White);
				Graphics graphics = Graphics.FromHwnd(tb.Handle);
				int strokeWidth = 1;
				graphics.DrawRectangle(p, new Rectangle(0, 0, tb.Width - strokeWidth, tb.Height - strokeWidth));
			}

			// get staff list to display in dropdown
			cmbSaveTimesStaff.DataSource  = DataAccess.getData.get_dt("SELECT DISTINCT StaffID AS Staff_ID," +
																			$"(SELECT CONCAT_WS(' - ', sStaffNumber,sFirstName) FROM tblStaff WHERE MC_Number = '{Helper.carrier.Item1}' AND sStaffNumber = tblTimeClock.StaffID) AS Display_Name " +
																			"FROM tblTimeClock " +
																			$"WHERE MC_Number = '{Helper.carrier.Item1}'");
			// The Staff_ID value member is what the edit handlers read back through SelectedValue.
			cmbSaveTimesStaff.DisplayMember = "Display_Name";
			cmbSaveTimesStaff.ValueMember = "Staff_ID";

			this.BackColor = appColors.lightNavy2;
			btnGetPayStub.BackColor   = btnClockInCancel.BackColor = btnPrintPayStub.BackColor = btnSaveTimesCallInfo.BackColor = btnClearData.BackColor = appColors.lightNavy2;
			btnSaveTimes.BackColor = btnUpdateTimes.BackColor = appColors.lightNavy2;
			btnClockInClockInOrOut.BackColor = Color.Orange;
			// The clock button stays hidden until getEmployeeHours accepts a login, and the pay
			// stub button until an admin double-clicks labelShowEditor.
			btnClockInClockInOrOut.Visible   = false;
			btnGetPayStub.Visible		     = false;
			foreach (Label lbl in new Label[] { label5, label6, lblClockInDate, lblClockInTime, label18, lblGreeting,label1,label2,label3,label4}) {
				lbl.ForeColor = Color.White;
			}

			// The date-range controls appear only when Get PayStub opens the wage panel.
			foreach (Control ctrl in new Control[] {label3, label4, dtpClockInFrom, dtpClockInTo}) {
				ctrl.Visible = false;
			}

			// Registers this form by window handle in the shared list of open windows.
			Helper.appWindowsOpen.Add(new AppWindowsOpen() { windowID = this.Handle, windowName = this.Name, timeOpened = DateTime.Now });
			this.StartPosition   = FormStartPosition.CenterScreen;
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
		}

		/// <summary>
		/// Loads the federal tax table and exemption table for the year in currentTaxYear.
		/// </summary>
		void updateTables_to_run_payroll() {
			// Replaces the clock-derived year; both queries below filter TaxYear on this string.
			currentTaxYear	  = "2019";	// we want to set this point forward after a year only.
			dt_TaxTable_Fed   = getData.get_dt("SELECT * FROM tblPayrollTaxTables WHERE TaxYear = '" + currentTaxYear + "'");
			dt_Exemptions_Fed = getData.get_dt("SELECT * FROM tblPayrollTaxExemptions WHERE TaxYear = '" + currentTaxYear + "'");
		}

		/// <summary>
		/// Returns the label text "&lt;total&gt; Hours  -  Period:  from - to" plus a
		/// regular/overtime line. It returns "" when no rows fall in the range or anything throws.
		/// It also refills thisEmpHours as a side effect.
		/// </summary>
		string perPeriodHours(string dateFrom,string dateTo) {
			// Reset so hours from an earlier staff member or range do not pile up.
			thisEmpHours = new List<settleEmployee.employeeDateAndHours>(); // reset the hours
			DateTime FromDate = DateTime.Parse(dateFrom);
			DateTime ToDate   = DateTime.Parse(dateTo);
			string dtFrom = FromDate.ToString("MM/dd/yyyy");
			string dtTo = ToDate.ToString("MM/dd/yyyy");

			try {

				DataTable dt = new DataView(_timesExtended, $"StaffID = '{txtEmployNum.Text}'", "Date ASC,Clock In ASC", DataViewRowState.CurrentRows).ToTable();
				// Empty copy of the filtered table's schema, with Date forced to DateTime so the
				// later Select compares dates rather than text.
				DataTable dt2 = dt.Clone();
				dt2.Columns["Date"].DataType = typeof(DateTime);
				List<object> lstObj = new List<object>();
				foreach (DataRow dr2 in dt.Rows) {
					// Inclusive on both ends: Date values sit at midnight, so a row dated on the
					// To day passes the <= check.
					if (DateTime.Parse(dr2["Date"].ToString()) >= FromDate && DateTime.Parse(dr2["Date"].ToString()) <= ToDate) {
						foreach (DataColumn dc in dt.Columns) {
							// Values are copied as strings; Rows.Add converts them back to each
							// column's type.
							lstObj.Add(dr2[dc.ColumnName].ToString());
						}
						dt2.Rows.Add(lstObj.ToArray());
						// Days with zero hours, such as an unmatched clock-in, are kept in dt2 but
						// left out of thisEmpHours.
						settleEmployee.employeeDateAndHours ehd = new settleEmployee.employeeDateAndHours() {staff_ID = dr2["StaffID"].ToString(),hoursDate = DateTime.Parse(dr2["Date"].ToString()),hoursWorked= Convert.ToDouble(dr2["Hours"].ToString()) };
						if (ehd.hoursWorked > 0) {
							thisEmpHours.Add(ehd);
						}
						// A fresh list per row keeps the previous row's values out of the next
						// Rows.Add.
						lstObj = new List<object>();
					}
				}

				// No rows in range gives "", which hides the label.
				if (dt2 == null || dt2.Rows.Count < 1) {
					return "";
				}
				DataRow[] dRows = dt2.Select($"StaffID = '{txtEmployNum.Text}' AND Date >= '{FromDate.ToString("yyyy-MM-dd")}' AND Date <= '{ToDate.ToString("yyyy-MM-dd")}'");

				// Sums positive Hours and formats with "#.000". For example, rows of 3.5, 0 and
				// 4.25 give 7.75, shown as "7.750"; a total of 0.5 shows as ".500".
				string perPeriod = dRows.
					Select(hoursRow => new{ hoursRow,clockDate = DateTime.Parse(hoursRow["Date"].ToString()) }).
					Select(a => new { a, hoursCount = Convert.ToDouble(a.hoursRow["Hours"].ToString()) }).
					Where(a => a.hoursCount > 0).ToList().Select(a => a.hoursCount).Sum().ToString("#.000");

				if (FromDate > ToDate) {
					perPeriod = "0.000";
				}

				// Reads the pickers directly rather than the arguments, and depends on
				// thisEmpHours being filled by the loop above.
				string hourlyAnalysis = regularAndOverTimeHours(dtpClockInFrom.Text, dtpClockInTo.Text);
				// A string beginning "0.000 Hours" is later treated as empty and hidden by
				// timerClock_Tick and getEmployeeHours.
				perPeriod = perPeriod + " Hours  -  Period:  " + dtFrom + " - " + dtTo + $"\n{hourlyAnalysis}";

				return perPeriod;

			}
			catch {
				return "";
			}
		}

		/// <summary>
		/// Sets the static inputs of EmployeeHours, creates an instance, then reads the static
		/// RegularHours and OverTimeHours totals rounded to three places. Any exception gives "".
		/// </summary>
		string regularAndOverTimeHours(string dateFrom, string dateTo) {
			try {
				DateTime FromDate			= DateTime.Parse(dateFrom);
				DateTime ToDate				= DateTime.Parse(dateTo);
				settleEmployee.EmployeeHours.payCycleDateStart = FromDate;
				settleEmployee.EmployeeHours.payCycleDateEnd   = ToDate;
				settleEmployee.EmployeeHours.hours_			   = thisEmpHours;
				// These rates feed only the pay figures in EmployeeHours; the text returned here
				// uses hours alone.
				settleEmployee.EmployeeHours.hourlyRate        = 10.50;
				settleEmployee.EmployeeHours.overTimeRate      = 16.00;
				settleEmployee.EmployeeHours EHrs			   = new settleEmployee.EmployeeHours();
				return $"Total Regular Hours:  {Math.Round(settleEmployee.EmployeeHours.RegularHours,3)}  ||" +
			$" Total OverTime Hours:  {Math.Round(settleEmployee.EmployeeHours.OverTimeHours,3)}";

			}
			catch {
				return "";
			}
		}

		/// <summary>
		/// Builds a fresh punch from the staff textbox, the button caption and the date/time labels
		/// on each read. The recorded time is therefore the one stamped when those labels were last
		/// set, at minute precision, not the click time.
		/// </summary>
		public settleEmployee.Clock_In_Clock_Out empl {
			get {
				settleEmployee.Clock_In_Clock_Out sent = new settleEmployee.Clock_In_Clock_Out();
				{
					sent.staff_ID			= txtEmployNum.Text;
					sent.clock_In_Or_Out	= btnClockInClockInOrOut.Text;
					sent.clock_Date			= DateTime.Parse(lblClockInDate.Text + " " + lblClockInTime.Text);
				};
				;
				return sent;
			}
		}

		/// <summary>
		/// Stamps the current date and time into the labels. Admins then see the staff member's
		/// hours at once with no password. Other users get the admin controls hidden and the grid
		/// cleared until the password field is left.
		/// </summary>
		private void TxtEmployNum_Leave(object sender, EventArgs e) {
			lblClockInDate.Text = DateTime.Now.ToString("MM/dd/yyyy");
			lblClockInTime.Text = DateTime.Now.ToString("hh:mm tt");
			if (Helper.user_Level.ToLower() == "admin") {
				getUpdatedFormattedTimes();
				getEmployeeHours("Admin");
				lblClockInHours.Visible = true;
			}
			else {
				groupBox1.Visible = panel1.Visible= label3.Visible = label4.Visible = dtpClockInFrom.Visible = dtpClockInTo.Visible = false;

				try {
					// Rebuilds the paired punches only when none exist yet.
					if (_theTimes == null || _theTimes.Rows.Count < 1 || Helper.user_Level.ToLower() == "admin") {
						getUpdatedFormattedTimes();
					}
					btnClockInClockInOrOut.Enabled = false;
					// Binds the empty placeholder table so no earlier staff rows remain visible.
					dgvClockInShowTimes.DataSource = _placeHolder;
					lblClockInHours.Text = "";
					label7.Text = "";
					textBox4.Visible = false;
				}
				catch {
					// lets skip this I'm sure there will be no time sheet data in this pc
				}
			}
		}

		/// <summary>
		/// Runs the non-admin path, which returns at once unless both staff number and password are
		/// filled.
		/// </summary>
		private void TxtEmployPass_Leave(object sender, EventArgs e) {
			getEmployeeHours();
		}

		/// <summary>
		/// Turns raw punches into paired rows in _timesExtended. The source is dgvTimeHolder's
		/// table when it has rows, otherwise whatever the display grid already holds. Each ClockIn
		/// takes the next punch in sort order as its clock-out if that punch has the same StaffID,
		/// compared case-insensitively. ClockOut punches add no row of their own.
		/// </summary>
		void getUpdatedFormattedTimes() {

			DataTable dt = (DataTable)dgvTimeHolder.DataSource;
			if (dt != null && dt.Rows.Count > 0) {
				dgvClockInShowTimes.DataSource = dt;
			}
			// Re-read after the possible rebinding, so the fallback to the grid's existing data
			// works.
			dt = (DataTable)dgvClockInShowTimes.DataSource;

			if (dt == null || dt.Rows.Count < 1) {
				return;
			}
			// Sorting by staff then time puts each ClockIn directly before its partner punch. For
			// example, staff 07 with In 08:00 and Out 12:30 gives the row "08:00 AM", "12:30 PM".
			_theTimes = new DataView(dt, "", "StaffID ASC,ClockDateTime ASC", DataViewRowState.CurrentRows).ToTable(); 
			DataTable dtDis = new DataTable();
			dtDis.Columns.Add("StaffID",typeof(string));
			dtDis.Columns.Add("Date",typeof(DateTime));
			dtDis.Columns.Add("Clock In", typeof(string));
			dtDis.Columns.Add("Clock Out", typeof(string));
			dtDis.Columns.Add("Hours", typeof(string));
			int mainCount = 0;
			// Fixed sentinel meaning "no time found"; a clock-in still equal to it is skipped, and
			// a clock-out equal to it leaves Clock Out blank and Hours 0.
			DateTime dtWildCard = DateTime.Parse("2005-05-05");
			string currStaff = "";

			foreach (DataRow dr in _theTimes.Rows) {
				try {
					DateTime clocked_In = dtWildCard;
					DateTime clocked_Out = dtWildCard;
					// Exact match on "ClockIn", the value written by the clock button with spaces
					// removed and by the editor normalisation.
					if (dr["ClockInOut"].ToString() == "ClockIn") {
						currStaff = dr["StaffID"].ToString();
						try {
							clocked_In = DateTime.Parse(dr["ClockDateTime"].ToString());
						}
						catch {

						}
						try {
							// On the last row, Rows[mainCount + 1] throws and is caught, so a
							// final unmatched ClockIn gets a blank clock-out.
							if (_theTimes.Rows[mainCount + 1]["StaffID"].ToString().ToLower() == currStaff.ToLower()) {
								try {
									clocked_Out = DateTime.Parse(_theTimes.Rows[mainCount + 1]["ClockDateTime"].ToString());
								}
								catch {

								}
							}
						}
						catch (Exception ex) {
							//do nothing
						}


					}

					// Static inputs must be set before the instance is created;
					// Hours_Worked_Minutes is read afterwards.
					settleEmployee.EmployeeClockInHours.clock_In = clocked_In;
					settleEmployee.EmployeeClockInHours.clock_Out = clocked_Out;
					settleEmployee.EmployeeClockInHours computedClockInHours = new settleEmployee.EmployeeClockInHours();
					if (clocked_In != dtWildCard) {

						// Date receives a "MM/dd/yyyy" string that the DateTime column converts,
						// and Hours is a string column, so the rounded number is stored as text.
						dtDis.Rows.Add(new Object[]{
					dr["StaffID"].ToString(),clocked_In.ToString("MM/dd/yyyy"),clocked_In.ToString("hh:mm tt"),(clocked_Out == dtWildCard ? "" : clocked_Out.ToString("hh:mm tt")),
					(clocked_Out == dtWildCard ? 0 : Math.Round(settleEmployee.EmployeeClockInHours.Hours_Worked_Minutes,3))
				});
					}
				}
				catch {
				}

				// Incremented outside the try so the index stays in step with dr even when a row
				// throws.
				mainCount++;
			}
			_timesExtended = dtDis;
		}

		/// <summary>
		/// Checks the login, fills the staff grid, shows the last punch, weekly totals and period
		/// total, then sets the clock button caption. The isProceed flag alone decides in finally
		/// whether the button ends up shown.
		/// </summary>
		void getEmployeeHours(string isEmployeeOrAdmin = "") {

			/// Well this procedure is going to work in a different manner. lets check if the staff member choose to add
			/// time manually, and if the time manually was used by the staffer then ther employer is to required to enter  a Password for this to work.
			/// if the procedures to enter manual employees are admin then no password is required, otherwise a password is to be used
			string isProceed = "No";

			try {

				string pwrd = txtEmployPass.Text;
				string empNumber = txtEmployNum.Text;
				btnClockInClockInOrOut.Visible = false;
				if (isEmployeeOrAdmin.ToLower() != "admin") {
					if (string.IsNullOrWhiteSpace(empNumber) || string.IsNullOrWhiteSpace(pwrd)) {
						return;
					}
				}
				else {
					if (string.IsNullOrWhiteSpace(empNumber)) {
						return;
					}
					isProceed = "Yes";
					getUpdatedFormattedTimes();
				}


				if (isProceed == "No") {
					// Fetches one stored password row for this carrier value and the escaped staff
					// number.
					DataTable tbl = getData.get_dt($"SELECT Password FROM tblPwaosrsd WHERE MC = '{Helper.carrier.Item1}' " +
						"AND staffNum = '" + MySqlHelper.EscapeString(empNumber) + "' " +
						"LIMIT 1");
					if (!string.IsNullOrWhiteSpace(pwrd) && tbl != null && tbl.Rows.Count > 0) {

						string storedPass = tbl.Rows[0]["Password"].ToString();
						// string.Equals is ordinal and case-sensitive, so "abc" does not match
						// "ABC".
						if (pwrd.Equals(storedPass)) {
							isProceed = "Yes";
						}
					}
				}

				if (isProceed == "No") {
					showAlert.msg_Info("Login unsuccessful. \n Make sure to enter correct info!", "Login Info Is Not Valid");
					return;
				}
				// we start this method assuming this employee has never clocked in so we always display clock in as the default
				btnClockInClockInOrOut.Text = "Clock In";
				if (isProceed == "Yes") {
					btnClockInClockInOrOut.Visible = true;
					btnClockInClockInOrOut.Enabled = true;
				}
				// With no paired punches the method stops here, but finally still shows the
				// enabled "Clock In" button for an accepted login.
				if (_timesExtended == null || _timesExtended.Rows.Count < 1) {
					return;
				}
				// Disabled while the rest runs; re-enabled at the end or by finally.
				btnClockInClockInOrOut.Enabled = false;
				lblClockInDate.Text = DateTime.Now.ToString("MM/dd/yyyy");
				lblClockInTime.Text = DateTime.Now.ToString("hh:mm tt");
				// Newest first for display; perPeriodHours uses its own ascending copy.
				DataTable dt		= new DataView(_timesExtended,$"StaffID = '{txtEmployNum.Text}'","Date DESC,Clock In DESC",DataViewRowState.CurrentRows).ToTable();
				dgvClockInShowTimes.DataSource = dt;
				// Column 0 is StaffID, hidden because every row shares it.
				dgvClockInShowTimes.Columns[0].Visible = false;
				// format columns
				foreach (DataGridViewColumn dgvc in dgvClockInShowTimes.Columns) {
					// Each column gets a quarter of the grid width minus one, for example 407 / 4
					// - 1 = 100, and the last column then fills the rest.
					dgvc.Width = (dgvClockInShowTimes.Width / 4 - 1);
				}
				dgvClockInShowTimes.Columns[(dgvClockInShowTimes.Columns.Count - 1)].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				// now lets get the current timestatus of employee
				label7.Text = "";
				label7.Visible = false;
				textBox4.Visible = false;
				string clockInOut = "Out";
				string dateOrTime = "";
				string dayOfWeek  = "";
				try {
					// Last status comes from the newest raw punch in dgvTimeHolder. "clockin"
					// contains "in" and gives In; "clockout" does not, so it stays Out.
					DataTable dt2 = new DataView((DataTable)dgvTimeHolder.DataSource,$"StaffID = '{empNumber}'","ClockDateTime DESC",DataViewRowState.CurrentRows).ToTable(); 
					if (dt2.Rows.Count > 0) {
						if (dt2.Rows[0]["ClockInOut"].ToString().ToLower().Contains("in")) {
							clockInOut = "In";
						}
						dateOrTime = dt2.Rows[0]["ClockDateTime"].ToString();
						DateTime formDateorTime = DateTime.Parse(dateOrTime);
						dayOfWeek = formDateorTime.DayOfWeek.ToString();
						label7.Text = "Last Clocked " + clockInOut + " on\n " + 
							dayOfWeek + " " +
							DateTime.Parse(dateOrTime).ToString("MM/dd/yyyy") +
							" at\n " + DateTime.Parse(dateOrTime).ToString("hh:mm tt");
						label7.AutoSize = false;
						label7.Size = new Size(203,70); label7.Left = btnClockInClockInOrOut.Left+3;
						label7.Visible = true;
					}
					// A zero total dated tomorrow, which the "0.000 Hours" check hides; the
					// perPeriodHours call below replaces it.
					lblClockInHours.Text = "0.000 Hours  -  Period:  " + DateTime.Now.AddDays(1).ToString("MM/dd/yyyy") + " - " + DateTime.Now.AddDays(1).ToString("MM/dd/yyyy");
				}
				catch {
					// lets just display clock it since there are no rows to verify
				}


				// last and this week hours
				lblLastAndThisWeek.Visible = false;
				// Weeks run Monday to Sunday and are anchored on the most recent Sunday before
				// today.
				if (dt.Rows.Count > 0) {

					DateTime calcAnchorDate			= DateTime.Today;
					DateTime anchorDateCalc			= calcAnchorDate;
					List<double> lstThisWeekHours;
					List<double> lstLastWeekHours;

					// i = 0 is skipped, so the anchor is never today. On a Wednesday the loop
					// stops at i = 3; on a Sunday it runs to i = 7, the Sunday before. Every start
					// day reaches a Sunday within 1 to 7 steps.
					for (int i = 0; i < 8; i++) {
						anchorDateCalc = calcAnchorDate.AddDays(-i);
						if (anchorDateCalc.DayOfWeek.ToString().ToLower() == "sunday" && i != 0) {
							break;
						}
					}
					// lets get this week list of hours
					lstThisWeekHours = dt.AsEnumerable().
						Select(dr => new { dr, clockDate = DateTime.Parse(dr["Date"].ToString()) }).
						Where(a => a.clockDate > anchorDateCalc).
						Select(a => Convert.ToDouble(a.dr["Hours"].ToString())).ToList();
					// we need for the last week now
					lstLastWeekHours = dt.AsEnumerable().
										Select(dr => new { dr,clockDate = DateTime.Parse(dr["Date"].ToString())}).
										Where(a => a.clockDate > anchorDateCalc.AddDays(-7) && a.clockDate <= anchorDateCalc).
										Select(a => Convert.ToDouble(a.dr["Hours"].ToString())).ToList();
					// "#0.000" keeps a leading zero, so an empty week shows "0.000".
					lblLastAndThisWeek.Text = "Last Week: " + lstLastWeekHours.Sum().ToString("#0.000") + " hours" +
						"   |   This Week: " + lstThisWeekHours.Sum().ToString("#0.000") + " hours";

					// we adjust the size of the label
					lblLastAndThisWeek.AutoSize = false;
					lblLastAndThisWeek.Width = panel1.Width;
					lblLastAndThisWeek.Location = new Point(panel1.Left, panel1.Top + panel1.Height + 1);
					lblLastAndThisWeek.Visible = true;
				}
				else {
					//no need to run the calculations if no history exists
					lblLastAndThisWeek.Text = "Last Week: 0 hrs 0 mins | This Week: 0 hrs 0 mins";
				}

				try {
					// Period total for the picker range; any failure leaves the placeholder text
					// in place.
					lblClockInHours.Text = perPeriodHours(dtpClockInFrom.Text,dtpClockInTo.Text);
				}
				catch {
					// do nothing
				}

				dgvClockInShowTimes.Visible		 = true;
				// The caption is the opposite of the last punch: last In gives "Clock Out",
				// otherwise "Clock In".
				btnClockInClockInOrOut.Text		 = "Clock " + (clockInOut.ToLower().Contains("in") ? "Out" : "In");
				btnClockInClockInOrOut.Enabled   = true;
				btnClockInClockInOrOut.Visible   = true;


			}
			catch {
				return;
			}
			finally {
				// Overrides every earlier visibility setting, so a rejected login hides the clock
				// button whatever happened above.
				if (isProceed == "Yes") {
					btnClockInClockInOrOut.Visible   = true;
					btnClockInClockInOrOut.Enabled   = true;
				}
				else {
					btnClockInClockInOrOut.Visible	 = false;
					btnClockInClockInOrOut.Enabled	 = false;
				}

				// "0.000 Hours" is exactly 11 characters, which is why Substring(0, 11) is
				// compared against it.
				if (string.IsNullOrWhiteSpace(lblClockInHours.Text) || lblClockInHours.Text.Substring(0, 11) == "0.000 Hours") {
					lblClockInHours.Visible = false;
				}
				else {
					lblClockInHours.Visible = true;
				}
			}
		}

		/// <summary>
		/// Inserts one parameterized punch; "Clock In" becomes "ClockIn" so
		/// getUpdatedFormattedTimes can match it. Success means a positive lastRow from
		/// update_with_Parameters.
		/// </summary>
		private void BtnClockInClockInOrOut_Click(object sender, EventArgs e) {
			try {
				if (empl.staff_ID == "") {
					MessageBox.Show(this, "Staff Number can not be blank");
					return;
				}
				string qry = @"INSERT INTO tblTimeClock (TimeClockID,StaffID,ClockInOut,ClockDateTime,MC_Number) " +
				$"VALUES(NULL,@StaffID,@ClockInOut,@ClockDateTime,@MC_Number)";
				List<string> lstObjName = @"@StaffID,@ClockInOut,@ClockDateTime,@MC_Number".Split(',').ToList();
				List<object> lstObjValue = new List<object>() { empl.staff_ID, empl.clock_In_Or_Out.Replace(" ", ""), empl.clock_Date, Helper.carrier.Item1 };

				if (DataAccess.updateData.update_with_Parameters(qry, lstObjName, lstObjValue).lastRow > 0) {
					// TopMost is cleared first so the alert can appear above this form.
					TopMost = false;
					showAlert.msg_Info($"Staff ID: {empl.staff_ID}\nClock Date: {empl.clock_Date.ToString("MM/dd/yyyy")}" +
										$"\nClock Time: {empl.clock_Date.ToString("hh:mm tt")}\n\n{empl.clock_In_Or_Out}", $"{empl.clock_In_Or_Out} Confirmation");
				}
				else {
					TopMost = false;
					showAlert.msg_Info($"Staff ID: {empl.staff_ID}", "Error Saving Time");
				}
			}
			finally {
				// The form closes whether the insert succeeded, failed or threw.
				Close();
			}

		}

		private void BtnClockInCancel_Click(object sender, EventArgs e) {
			try {
				this.DialogResult = DialogResult.Cancel;
			}
			finally {
				Close();
			}

		}

		/// <summary>
		/// Copies the picker text back into Value, then recomputes the period label for the new
		/// range.
		/// </summary>
		private void DtpClockInFrom_Leave(object sender, EventArgs e) {
			dtpClockInFrom.Value = DateTime.Parse(dtpClockInFrom.Text);
			lblClockInHours.Text = perPeriodHours(dtpClockInFrom.Text,dtpClockInTo.Text);
		}

		private void DtpClockInTo_Leave(object sender, EventArgs e) {
			dtpClockInTo.Value = DateTime.Parse(dtpClockInTo.Text);
			lblClockInHours.Text = perPeriodHours(dtpClockInFrom.Text, dtpClockInTo.Text);
		}

		/// <summary>
		/// Works in two clicks. The first, with the panel hidden, opens the wage panel and sets
		/// From to the day after the last paid cycle. The second, with the panel visible, computes
		/// pay from the panel inputs, writes a text stub, opens it and fills pChk.
		/// </summary>
		private void btnGetPayStub_Click(object sender, EventArgs e) {

			pChk = new BusinessLogic.settlements.payCheck();


			// lets also add hours
			string staffID = txtEmployNum.Text;
			if (!panel1.Visible) {
				panel1.Visible = true;
				label13.Text = "Staff ID:  " + staffID;

				groupBox1.Visible = label3.Visible = label4.Visible = dtpClockInFrom.Visible = dtpClockInTo.Visible = true;

				// Skips the payroll lookup when the same staff member's labels are already loaded.
				if (activeStaff != staffID) {
					activeStaff = staffID;
					// lets now update the labels that have last pay cycle and the last pay cycle end
					label16.Text = label17.Text = "";

					// Latest payroll row this calendar year for this staff member, ordered by
					// payDate.
					DataTable tblPay = getData.get_dt($"SELECT * FROM tblPayRoll WHERE MC_Number = '{Helper.carrier.Item1}' AND payeeID = '" + MySqlHelper.EscapeString(staffID) + "' AND YEAR(payDate) = YEAR(CURRENT_TIMESTAMP) ORDER BY payDate DESC LIMIT 1");
					if (tblPay.Rows.Count > 0) {

						label16.Text = "Paid thru: " + BusinessLogic.formats.format.dateFormat_to_display(tblPay.Rows[0]["payRollCycleEndDate"].ToString());
						label17.Text = "Last Pay Date: " + BusinessLogic.formats.format.dateFormat_to_display(tblPay.Rows[0]["payDate"].ToString());
						// The new range starts the day after the paid-through date, for example a
						// Friday cycle end gives a Saturday start; the Leave handler then
						// refreshes the total.
						dtpClockInFrom.Value = DateTime.Parse(BusinessLogic.formats.format.dateFormat_to_display(tblPay.Rows[0]["payRollCycleEndDate"].ToString())).AddDays(1);
						DtpClockInFrom_Leave(dtpClockInFrom, null);
					}
					else {
						// With no payroll this year, the range starts 60 days back.
						dtpClockInFrom.Value = DateTime.Today.AddDays(-60);
						DtpClockInFrom_Leave(dtpClockInFrom, null);
					}
				}
			}
			else {

				// lets check and see if there is show
				DataTable dtHours = (DataTable)dgvClockInShowTimes.DataSource;
				// Needs grid data plus rate, overtime rate, status, exemptions and cycle; textBox3
				// may be blank and counts as 0.
				if (dtHours != null &&
					!(textBox1.Text == "") &&
					!(textBox2.Text == "") &&
					!(comboBox1.Text == "") &&
					!(comboBox2.Text == "") &&
					!(comboBox3.Text == "")) {

					pChk.payeeID						= staffID;
					// Text that fails TryParse leaves the value at 0.
					double.TryParse((textBox1.Text == "" ? "0" : textBox1.Text), out double rRate);
					double.TryParse((textBox2.Text == "" ? "0" : textBox2.Text), out double otRate);
					double.TryParse((textBox3.Text == "" ? "0" : textBox3.Text), out double w4Additional);
					int.TryParse((comboBox2.Text == "" ? "0" : comboBox2.Text), out int w4Exemptions);
					string payCycle						= comboBox3.Text;
					string singleOrMar					= comboBox1.Text;
					string employeeName					= "";
					string content						= "";
					pChk.payeeRegularRate				= rRate;
					pChk.payeeOverTimeRate				= otRate;

					// Today's Ticks stays the same all day, so a second stub for the same staff on
					// the same day overwrites the first file.
					string filename						= $@"C:/TalneVik/StartUp/pRollData/" + DateTime.Today.Ticks.ToString() + "_" + staffID + ".txt";
					if (!Directory.Exists(new FileInfo(filename).DirectoryName)) {
						System.IO.Directory.CreateDirectory(new FileInfo(filename).DirectoryName);
					}
					DateTime FromDate	= DateTime.Parse(dtpClockInFrom.Text);
					DateTime ToDate		= DateTime.Parse(dtpClockInTo.Text);
					// Stored in the default culture's DateTime text; the tblPayRoll insert later
					// converts it with format.dateFormat_to_db.
					pChk.payrollStart	= FromDate.ToString() ;
					pChk.payrollEnd		= ToDate.ToString();

					settleEmployee.EmployeeHours.payCycleDateStart = FromDate;
					settleEmployee.EmployeeHours.payCycleDateEnd   = ToDate;

					List<settleEmployee.employeeDateAndHours> payCycleHours = new List<settleEmployee.employeeDateAndHours>();
					// Takes every row the display grid currently holds; the picker range reaches
					// EmployeeHours only through payCycleDateStart and payCycleDateEnd.
					foreach (DataRow dr in dtHours.AsEnumerable()) {
						payCycleHours.Add(new settleEmployee.employeeDateAndHours() {
							staff_ID = staffID,
							hoursDate = DateTime.Parse(dr["Date"].ToString()),
							hoursWorked = Double.Parse(dr["Hours"].ToString())
						});
					}

					settleEmployee.EmployeeHours.hours_					= payCycleHours;
					settleEmployee.EmployeeHours.hourlyRate				= rRate;
					settleEmployee.EmployeeHours.overTimeRate			= otRate;
					// Created before the static totals below are read.
					settleEmployee.EmployeeHours computedEmployeeHours					= new settleEmployee.EmployeeHours();
					content  = $"Staff ID:  " + staffID +
						$"\nPay Period:  {FromDate.ToString("MM/dd/yyyy")} - {ToDate.ToString("MM/dd/yyyy")}" +
						$"\n\nTotal Regular Hours:  {Math.Round(settleEmployee.EmployeeHours.RegularHours,3)}  ||" +
						$" Total OverTime Hours:  {Math.Round(settleEmployee.EmployeeHours.OverTimeHours,3)}";
					// Total cycle hours are the two rounded parts added together, for example 40.0
					// + 2.5 = 42.5.
					pChk.payeeCycleHours = Math.Round(settleEmployee.EmployeeHours.RegularHours, 3) + Math.Round(settleEmployee.EmployeeHours.OverTimeHours, 3);
					pChk.payeeCycleOverTimeHours = Math.Round(settleEmployee.EmployeeHours.OverTimeHours, 3);

					settleEmployee.EmployeeHours empHours				= new settleEmployee.EmployeeHours();
					{
						empHours.StaffID = staffID;
					};;
					// lets print cycle totals for hours worked and money earned in the pay cycle
					double grossIncome = settleEmployee.EmployeeHours.RegularTimePay + settleEmployee.EmployeeHours.OverTimePay;
					string pay = $"Hourly Rate: {settleEmployee.EmployeeHours.hourlyRate:C2} | OT Rate: {settleEmployee.EmployeeHours.overTimeRate:C2}\n" +
						$"Regular Hours: {Math.Round(settleEmployee.EmployeeHours.RegularHours, 3)} | Regular Pay:  {settleEmployee.EmployeeHours.RegularTimePay:C2}" +
						$"\nOver Time Hours: {Math.Round(settleEmployee.EmployeeHours.OverTimeHours,3)} | Over Time Pay:  {settleEmployee.EmployeeHours.OverTimePay:C2}" +
						$"\n  Gross Pay:  {grossIncome:C2}";
					content			  += "\n\n" + pay;

					// lets add federal income tax
					settleEmployee.EmployeePay.TaxableIncome				= grossIncome;
					settleEmployee.EmployeePay.FedTaxableIncome				= grossIncome;
					settleEmployee.EmployeePay.SSNTaxableIncome				= grossIncome;
					settleEmployee.EmployeePay.MedTaxableIncome				= grossIncome;
					settleEmployee.EmployeePay.SingleOrMarried				= singleOrMar;
					settleEmployee.EmployeePay.w4Exemptions					= w4Exemptions;
					settleEmployee.EmployeePay.w4AdditionalFedWithholding	= w4Additional;
					settleEmployee.EmployeePay.PayCycle						= payCycle;
					// Year-to-date Social Security and Medicare bases are passed as zero for this
					// calculation.
					settleEmployee.EmployeePay.YTD_SSNTaxableIncome			= 0;
					settleEmployee.EmployeePay.YTD_MedTaxableIncome			= 0;
					settleEmployee.EmployeePay.FedTaxTable					= dt_TaxTable_Fed;
					settleEmployee.EmployeePay.FedTaxExemptionTable			= dt_Exemptions_Fed;
					// Fed_Tax, SSN_Tax, Med_Tax and Net_Income are read only after this instance
					// is created with the inputs above.
					settleEmployee.EmployeePay empPay = new settleEmployee.EmployeePay() ;
					{
						empPay.Name = employeeName;
					};;
					string payAndTaxes = $"Employee Name: {empPay.Name}" +
						$"\n{settleEmployee.EmployeePay.SingleOrMarried}; " +
						$"{settleEmployee.EmployeePay.w4Exemptions} Exemptions; {settleEmployee.EmployeePay.PayCycle} Pay" +
						$"\n\nGross Pay: {settleEmployee.EmployeePay.TaxableIncome:C2}" +
						$"\nFed Tax: {settleEmployee.EmployeePay.Fed_Tax:C2}" +
						$"\nSSN Tax: {settleEmployee.EmployeePay.SSN_Tax:C2}" +
						$"\nMed Tax: {settleEmployee.EmployeePay.Med_Tax:C2}" +
						$"\nNet Pay: {settleEmployee.EmployeePay.Net_Income:C2}";

					content += "\n\n" + payAndTaxes;


					// Every label is padded with the length of the longest label text and every
					// amount with width 11. The SSA/IRS amount is Fed + 2×SSN + 2×Med, for example
					// 50 + 2×62 + 2×14.50 = 203.00.
					content += "\n    ---------------------------------------------------\n" +
						$"{new spaceFormat("Employer Payment To SSA/IRS For Staff ID# " + staffID, ("Employer Payment To SSA/IRS For Staff ID# " + staffID).Length).RetStringWithSpaces_PostStr}: " +
						$"{new spaceFormat((settleEmployee.EmployeePay.Fed_Tax + settleEmployee.EmployeePay.SSN_Tax + settleEmployee.EmployeePay.Med_Tax + settleEmployee.EmployeePay.SSN_Tax + settleEmployee.EmployeePay.Med_Tax).ToString("C2"), 11).RetStringWithSpaces_PreStr}";
					content += $"\n{new spaceFormat("Employer Payment To Staff ID# " + staffID, ("Employer Payment To SSA/IRS For Staff ID# " + staffID).Length).RetStringWithSpaces_PostStr}: " +
						$"{new spaceFormat(settleEmployee.EmployeePay.Net_Income.ToString("C2"), 11).RetStringWithSpaces_PreStr}";
					content += $"\n{new spaceFormat(" ", ("Employer Payment To SSA/IRS For Staff ID# " + staffID).Length + 2).RetStringWithSpaces_PreStr}------------";



					// Base cost is net pay plus that same total, for example 700 + 203 = 903.00.
					content += $"\n{new spaceFormat("Employer Base Cost For Staff ID# " + staffID, ("Employer Payment To SSA/IRS For Staff ID# " + staffID).Length).RetStringWithSpaces_PostStr}: " +
						$"{new spaceFormat((settleEmployee.EmployeePay.Net_Income + settleEmployee.EmployeePay.Fed_Tax + settleEmployee.EmployeePay.SSN_Tax + settleEmployee.EmployeePay.Med_Tax + settleEmployee.EmployeePay.SSN_Tax + settleEmployee.EmployeePay.Med_Tax).ToString("C2"), 11).RetStringWithSpaces_PreStr}";
					content += $"\n{new spaceFormat(" ", ("Employer Payment To SSA/IRS For Staff ID# " + staffID).Length + 2).RetStringWithSpaces_PreStr}============";

					// WriteAllText replaces any existing file of the same name.
					File.WriteAllText(filename, content);

					// Hiding the panel means the next click starts again from the first step.
					panel1.Visible = false;	// hide the panel again
					Helper.openItem(filename);

					pChk.payeeName = employeeName;
					pChk.payeeRegularEarnings	= settleEmployee.EmployeeHours.RegularTimePay;
					pChk.payeeOverTimeEarnings  = settleEmployee.EmployeeHours.OverTimePay;
					pChk.payeeTotalEarnings =  settleEmployee.EmployeePay.TaxableIncome;
					pChk.payeeFedTax		= settleEmployee.EmployeePay.Fed_Tax;
					pChk.payeeSSNTax		= settleEmployee.EmployeePay.SSN_Tax;
					pChk.payeeMedicareTax   = settleEmployee.EmployeePay.Med_Tax;
					pChk.payeeTotalDeductions = settleEmployee.EmployeePay.Fed_Tax + settleEmployee.EmployeePay.SSN_Tax + settleEmployee.EmployeePay.Med_Tax;
					pChk.payeeNet			= settleEmployee.EmployeePay.Net_Income;
					pChk.companyName		= Helper.carrier.Item4.compThisName;
					pChk.companyAddress		= Helper.carrier.Item4.compAddressFull;
					pChk.companyPhone	    = Helper.carrier.Item4.compPhone;
					// btnPrintPayStub_Click overwrites these three fields from tblStaff when a
					// matching staff row exists.
					pChk.payeeAddress		= "Employee Address";
					pChk.payeeCityAndState  = "City, State";
					pChk.payeeSSN			= "123-45-6789";
					// Overwritten by btnPrintPayStub_Click with the picker date when the staff row
					// is found.
					pChk.payDate			= DateTime.Now.ToString("M/d/yyyy");
					// Employer Social Security and Medicare are set equal to the employee amounts.
					pChk.employerSSNTax		= settleEmployee.EmployeePay.SSN_Tax;
					pChk.employerMedicareTax = settleEmployee.EmployeePay.Med_Tax;
				}

			}
			// lets show the hours if any and adjust the size of the group box
			try {
				// The width is clamped to 378–408 by groupBox1's size limits.
				groupBox1.Width = lblClockInHours.Width;
				// here we make sure if the group box is a line we hide it
				if (string.IsNullOrWhiteSpace(lblClockInHours.Text)) {
					lblClockInHours.Visible = false;
				}
				else {
					lblClockInHours.Visible = true;
				}
			}
			catch {
				// no need to throw an error here
			}

		}

		/// <summary>
		/// After the typed confirmation, loads the staff details and sums this year's stored
		/// payroll rows into the YTD fields. It then saves the stub as a PDF and inserts this
		/// paycheck as a new tblPayRoll row.
		/// </summary>
		private void btnPrintPayStub_Click(object sender, EventArgs e) {
			string payDate = dtpPayDate.Text;
			if (showAlert.confirmActionWithResponseData("PAYSTUB", $"PAYSTUB FOR STAFF {pChk.payeeID}", "Type 'PAYSTUB' to finalize this paystub","Enter your response here" ).answer_ == "Yes") {
				// lets get the payeeName and address
				if (pChk != null && !string.IsNullOrWhiteSpace(pChk.payeeID)) {
					string payeeIDSql = MySqlHelper.EscapeString(pChk.payeeID);
					DataTable tbl = getData.get_dt($"SELECT * FROM tblStaff WHERE MC_Number = '{Helper.carrier.Item1}' AND sStaffNumber = '{payeeIDSql}'");
					DataTable tblPay = getData.get_dt($"SELECT * FROM tblPayRoll WHERE MC_Number = '{Helper.carrier.Item1}' AND payeeID = '{payeeIDSql}' AND YEAR(payDate) = YEAR(CURRENT_TIMESTAMP)");
					if (tbl.Rows.Count > 0) {
						pChk.payeeName = tbl.Rows[0]["sFirstName"].ToString() + " " + tbl.Rows[0]["sLastName"].ToString();
						pChk.payeeAddress = tbl.Rows[0]["sAddress"].ToString();
						pChk.payeeCityAndState = tbl.Rows[0]["sCity"].ToString() + ", " + tbl.Rows[0]["sState"].ToString();
						pChk.payeeSSN = tbl.Rows[0]["SSN"].ToString();
						pChk.payDate = format.dateFormat_to_db(payDate);
					}
					// The query runs before this paycheck is inserted, so the YTD sums cover
					// earlier rows only. For example, two earlier rows with 50 and 55 give
					// payeeFedTaxYTD 105.
					pChk.payeeBonusYTD		= tblPay.AsEnumerable().Sum(a=>Convert.ToDouble(a["payeeBonusYTD"].ToString()));
					pChk.payeeFedTaxYTD		= tblPay.AsEnumerable().Sum(a => Convert.ToDouble(a["payeeFedTaxYTD"].ToString()));
					pChk.payeeIncentiveYTD	= tblPay.AsEnumerable().Sum(a => Convert.ToDouble(a["payeeIncentiveYTD"].ToString()));
					pChk.payeeLoanYTD		= tblPay.AsEnumerable().Sum(a => Convert.ToDouble(a["payeeLoanYTD"].ToString()));
					pChk.payeeMedicareTaxYTD = tblPay.AsEnumerable().Sum(a => Convert.ToDouble(a["payeeMedicareTaxYTD"].ToString()));
					pChk.payeeNetYTD		= tblPay.AsEnumerable().Sum(a => Convert.ToDouble(a["payeeNetYTD"].ToString()));
					pChk.payeeOverTimeYTD	= tblPay.AsEnumerable().Sum(a => Convert.ToDouble(a["payeeOverTimeYTD"].ToString()));
					pChk.payeeProvidentYTD	= tblPay.AsEnumerable().Sum(a => Convert.ToDouble(a["payeeProvidentYTD"].ToString()));
					pChk.payeeRegularYTD	= tblPay.AsEnumerable().Sum(a => Convert.ToDouble(a["payeeRegularYTD"].ToString()));
					pChk.payeeSSNTaxYTD		= tblPay.AsEnumerable().Sum(a => Convert.ToDouble(a["payeeSSNTaxYTD"].ToString()));
					pChk.payeeStateTaxYTD	= tblPay.AsEnumerable().Sum(a => Convert.ToDouble(a["payeeStateTaxYTD"].ToString()));
					pChk.payeeTotalDeductionsYTD = tblPay.AsEnumerable().Sum(a => Convert.ToDouble(a["payeeTotalDeductionsYTD"].ToString()));
					pChk.payeeTotalEarningsYTD = tblPay.AsEnumerable().Sum(a => Convert.ToDouble(a["payeeTotalEarningsYTD"].ToString()));
					pChk.employerSSNTaxYTD = tblPay.AsEnumerable().Sum(a => Convert.ToDouble(a["employerSSNTaxYTD"].ToString()));
					pChk.employerMedicareTaxYTD = tblPay.AsEnumerable().Sum(a => Convert.ToDouble(a["employerMedicareTaxYTD"].ToString()));

					ManageDocuments.saveExcelToPdf_payCheckStub(pChk);
					// now lets save to the database
					DataAccess.updateData.updateQRY(@"INSERT IGNORE INTO tblPayRoll (payrollID,payeeID,"+
						"payeeFedTaxYTD,payeeMedicareTaxYTD,payeeNetYTD,payeeOverTimeYTD,payeeRegularYTD,payeeSSNTaxYTD,payeeTotalDeductionsYTD,payeeTotalEarningsYTD," +
						"employerSSNTaxYTD,employerMedicareTaxYTD,payRollCycleStartDate,payRollCycleEndDate,payDate,MC_Number) " + $"VALUES(NULL,'{payeeIDSql}'," +
						$"{Math.Round(pChk.payeeFedTax,2)},{Math.Round(pChk.payeeMedicareTax,2)},{Math.Round(pChk.payeeNet,2)},{Math.Round(pChk.payeeOverTimeEarnings,2)},{Math.Round(pChk.payeeRegularEarnings,2)}," +
						$"{Math.Round(pChk.payeeSSNTax,2)},{Math.Round(pChk.payeeTotalDeductions,2)},{Math.Round(pChk.payeeTotalEarnings,2)},{Math.Round(pChk.employerSSNTax,2)},{Math.Round(pChk.employerMedicareTax,2)}," +
						$"'{format.dateFormat_to_db(pChk.payrollStart)}','{format.dateFormat_to_db(pChk.payrollEnd)}','{format.dateFormat_to_db(pChk.payDate)}','{Helper.carrier.Item1}')");
					
				}
			}
		}

		/// <summary>
		/// Loads the selected staff member's punches for one day into the editor grid. CONCAT turns
		/// ClockDateTime into text; the suffix is stripped below and the value reformatted through
		/// formatMy.
		/// </summary>
		private void btnSaveTimesCallInfo_Click(object sender, EventArgs e) {
			staff_id = cmbSaveTimesStaff.SelectedValue.ToString();
			timeDate = DateTime.Parse(dtpSaveTimesDate.Text).ToString("yyyy-MM-dd");

			if (!string.IsNullOrWhiteSpace(staff_id) && !string.IsNullOrWhiteSpace(timeDate)) {
				dgvDisplayTimes.DataSource = DataAccess.getData.get_dt($"SELECT TimeClockID,StaffID,ClockInOut," +
					"CONCAT(ClockDateTime,'_RR') AS ClockDateTime,MC_Number " +
					"FROM tblTimeClock " +
					$" WHERE MC_Number = '{Helper.carrier.Item1}' AND StaffID = '{MySqlHelper.EscapeString(staff_id)}' AND DATE(ClockDateTime) = '{timeDate}' ");
				dgvDisplayTimes.RowHeadersVisible = false;
				dgvDisplayTimes.AllowUserToResizeColumns = false;
				dgvDisplayTimes.AllowUserToResizeRows = false;
				dgvDisplayTimes.EnableHeadersVisualStyles = false;
				dgvDisplayTimes.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				dgvDisplayTimes.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 10, FontStyle.Bold);
				dgvDisplayTimes.ColumnHeadersDefaultCellStyle.BackColor = Color.Navy;
				dgvDisplayTimes.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
				dgvDisplayTimes.Columns["ClockDateTime"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				dgvDisplayTimes.Columns["ClockDateTime"].HeaderText = "Clock Date And Time";
				dgvDisplayTimes.Columns["ClockInOut"].HeaderText = "Clock In Or Out";
				dgvDisplayTimes.Columns["ClockInOut"].Width = 150;
				dgvDisplayTimes.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				dgvDisplayTimes.DefaultCellStyle.Font = new Font(Helper.font_name, 10, FontStyle.Regular);
				dgvDisplayTimes.AlternatingRowsDefaultCellStyle.BackColor = Color.LightGray;
				foreach (DataGridViewColumn dgvc in dgvDisplayTimes.Columns) {
					// Only In/Out and the time are shown; TimeClockID, StaffID and MC_Number stay
					// hidden but are still read by btnUpdateTimes_Click.
					if ("ClockInOut,ClockDateTime".Split(',').ToList().Contains(dgvc.Name)) {
						dgvc.Visible = true;
					}
					else {
						dgvc.Visible = false;
					}
				}
				foreach (DataGridViewRow dr in dgvDisplayTimes.Rows) {
					if (!dr.IsNewRow) {
						dr.Cells["ClockDateTime"].Value = new formatMy(dr.Cells["ClockDateTime"].Value.ToString().Replace("_RR", ""), 1, 2).DateTimeToDisplay;
					}
				}
			}
		}

		/// <summary>
		/// Clone keeps the columns but drops every row, so new rows can still be added and Save
		/// Times finds nothing to write.
		/// </summary>
		private void btnClearData_Click(object sender, EventArgs e) {
			if (dgvDisplayTimes.DataSource is DataTable dtClear) {
				dgvDisplayTimes.DataSource = dtClear.Clone();
			}
		}

		/// <summary>
		/// Adds an unsaved punch to the editor grid from the pickers; nothing reaches the database
		/// until Save Times.
		/// </summary>
		private void btnSaveTimes_Click(object sender, EventArgs e) {
			staff_id = cmbSaveTimesStaff.SelectedValue.ToString();
			timeDate = DateTime.Parse(dtpSaveTimesDate.Text).ToString("yyyy-MM-dd");
			timeTime = DateTime.Parse(dtpSaveTimesTime.Text).ToString("HH:mm:ss");
			inOrOut  = cmbSaveTimesInOut.Text;

			if (!string.IsNullOrWhiteSpace(staff_id) && !string.IsNullOrWhiteSpace(timeDate) && !string.IsNullOrWhiteSpace(timeTime) && !string.IsNullOrWhiteSpace(inOrOut)) {
				DataTable dt	  = (DataTable)dgvDisplayTimes.DataSource;
				// An unbound grid is loaded first so the new row has columns to go into.
				if(dt == null || dt.Columns == null) {
					btnSaveTimesCallInfo_Click(btnSaveTimesCallInfo,null);
					dt = (DataTable)dgvDisplayTimes.DataSource;
				}
				try {

					// A null TimeClockID marks the row as new, and "Clock" + "In" gives "ClockIn".
					dt.Rows.Add(new Object[] { null, staff_id, "Clock" + inOrOut, timeDate + " " + timeTime, Helper.carrier.Item1 });
					// Rebinding a sorted copy also drops rows whose ClockDateTime is null, such as
					// one CellEndEdit cleared.
					dgvDisplayTimes.DataSource = new DataView(dt, "NOT ClockDateTime IS NULL", "ClockDateTime ASC", DataViewRowState.CurrentRows).ToTable(); 
				}
				catch {
					dgvDisplayTimes.DataSource = dt; // just to refresh datasource
				}
			}
		}

		/// <summary>
		/// Turns every editor row into one SQL statement, INSERT IGNORE for rows without
		/// TimeClockID and UPDATE by id for the rest. It runs them all in a single updateQRY call,
		/// then reloads and redisplays the admin view.
		/// </summary>
		private void btnUpdateTimes_Click(object sender, EventArgs e) {
			List<String> qryUpdate = new List<string>();
			DataTable dt = (DataTable)dgvDisplayTimes.DataSource;
			if (dt == null) {
				return;
			}
			string staffResponse = "";
			foreach (DataRow dr in dt.AsEnumerable()) {
				// Rows are written only while a staff entry is chosen in the dropdown.
				if (!string.IsNullOrWhiteSpace(cmbSaveTimesStaff.Text)) {
					recordID = string.IsNullOrWhiteSpace(dr["TimeClockID"].ToString()) ? null : dr["TimeClockID"].ToString();
					staff_id = dr["StaffID"].ToString();
					if (string.IsNullOrWhiteSpace(staff_id)) {
						// Uses the first space-separated token of the dropdown text, so "07 -
						// Name" gives "07".
						staff_id = cmbSaveTimesStaff.Text.Split(' ')[0].Trim();
					}
					timeDate = DateTime.Parse(dr["ClockDateTime"].ToString()).ToString("yyyy-MM-dd");
					timeTime = DateTime.Parse(dr["ClockDateTime"].ToString()).ToString("HH:mm:ss");
					// Collapses a doubled prefix, so "ClockClockIn" becomes "ClockIn".
					inOrOut = dr["ClockInOut"].ToString().Replace("ClockClock", "Clock");
					staffResponse = staff_id;
					if (!string.IsNullOrWhiteSpace(timeDate) && !string.IsNullOrWhiteSpace(timeTime) && !string.IsNullOrWhiteSpace(inOrOut)) {
						if (string.IsNullOrWhiteSpace(dr["TimeClockID"].ToString())) {
							// then its a new row to insert
							qryUpdate.Add("INSERT IGNORE INTO tblTimeClock (TimeClockID,StaffID,ClockInOut,ClockDateTime,MC_Number) " +
								"VALUES(NULL,'" + MySqlHelper.EscapeString(staff_id) + "','" + MySqlHelper.EscapeString(inOrOut) + "','" + timeDate + " " + timeTime + "','" + Helper.carrier.Item1 + "');");
						}
						else {
							// then the row already exist so we update
							qryUpdate.Add("UPDATE tblTimeClock SET ClockInOut = '" + MySqlHelper.EscapeString(inOrOut) + "'," +
								"ClockDateTime = '" + timeDate + " " + timeTime + "' " +
								"WHERE TimeClockID = '" + MySqlHelper.EscapeString(recordID) + "';");
						}
					}
				}
			}
			if (qryUpdate.Count > 0) {
				// update changes to the database first
				string qry = string.Join("", qryUpdate);
				// The window starts on the 1st of the month two months back at midnight; a day in
				// month 5 gives the 1st of month 3.
				DateTime dtAnchor = DateTime.Today.AddMonths(-2);
				string dtStringAnchor = dtAnchor.ToString("yyyy-MM-01 00:00:00");
				DataAccess.updateData.updateQRY(qry);
				// dgvTimeHolder must be reloaded before getUpdatedFormattedTimes reads it, or the
				// new punches would not appear.
				dgvTimeHolder.DataSource = DataAccess.getData.get_dt($"SELECT * FROM tblTimeClock WHERE MC_Number = '{Helper.carrier.Item1}' AND ClockDateTime >= '{dtStringAnchor}' ORDER BY ClockDateTime DESC");
				// The last staff number written becomes the staff member whose hours are shown
				// next.
				txtEmployNum.Text = staffResponse;
				getUpdatedFormattedTimes();
				getEmployeeHours("Admin");
			}
		}

		/// <summary>
		/// Normalises edited cells. A parseable time becomes a DateTime, and one before the fixed
		/// cutoff is cleared with a warning. Text with a space is split into date and time and
		/// rebuilt with formatMy; anything else only raises a warning.
		/// </summary>
		private void dgvDisplayTimes_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
			if (e.RowIndex > -1 && e.ColumnIndex > -1) {
				if (dgvDisplayTimes.Columns[e.ColumnIndex].Name == "ClockDateTime") {
					string entry = dgvDisplayTimes[e.ColumnIndex,e.RowIndex].Value.ToString();
					if (!string.IsNullOrWhiteSpace(entry) && DateTime.TryParse(entry, out DateTime dtOut)) {
						dgvDisplayTimes[e.ColumnIndex, e.RowIndex].Value = dtOut;
						if (dtOut < DateTime.Parse("2020-01-01")) {
							dgvDisplayTimes[e.ColumnIndex, e.RowIndex].Value = null;
							showAlert.msg_Info("Please enter a valid date and time for this entry", "Valid Date And Time Required");
							return;
						}
					}
					else {
						if (!string.IsNullOrWhiteSpace(entry)) {
							string[] str = entry.Split(' ');
							if (str.Length > 1) {
								string dtStr = new formatMy(str[0], 1, 2).DateToDB;
								string timeStr = new formatMy(str[1], 1, 2).TimeToDB;
								dgvDisplayTimes[e.ColumnIndex, e.RowIndex].Value = dtStr + " " + timeStr;
							}
							else {
								showAlert.msg_Info("Please enter a valid date and time for this entry", "Valid Date And Time Required");
								return;
							}

						}
						else {
							showAlert.msg_Info("Please enter a valid date and time for this entry", "Valid Date And Time Required");
							return;
						}
					}
				}
				else if (dgvDisplayTimes.Columns[e.ColumnIndex].Name == "ClockInOut") {
					string entry = dgvDisplayTimes[e.ColumnIndex, e.RowIndex].Value.ToString();
					if (entry.ToLower().Contains("in")) {
						dgvDisplayTimes[e.ColumnIndex, e.RowIndex].Value = "ClockIn";
					}
					else if (entry.ToLower().Contains("out")) {
						dgvDisplayTimes[e.ColumnIndex, e.RowIndex].Value = "ClockOut";
					}
					else {
						showAlert.msg_Info("Valid entries here are 'IN' or 'OUT'", "Invalid Data Entered");
						return;
					}
				}
			}
		}

		/// <summary>
		/// Having a handler attached stops the grid from showing its default error dialog; the
		/// errors are otherwise ignored.
		/// </summary>
		private void dgvDisplayTimes_DataError(object sender, DataGridViewDataErrorEventArgs e) {

		}

		/// <summary>
		/// Fills StaffID and MC_Number on the row at e.RowIndex from the dropdown's first token and
		/// the carrier value; failures such as missing columns are swallowed.
		/// </summary>
		private void dgvDisplayTimes_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
			// just to complete necessary fields
			if (e.RowIndex > -1) {
				try {
					string[] str = cmbSaveTimesStaff.Text.Split(' ');
					string cmb = cmbSaveTimesStaff.Text;
					if (str.Length > 1) {
						cmb = str[0].Trim();
					}
					dgvDisplayTimes["StaffID",e.RowIndex].Value = cmb;
					dgvDisplayTimes["MC_Number", e.RowIndex].Value   = Helper.carrier.Item1;
				}
				catch {
				}
			}
		}

		/// <summary>
		/// Copies the clicked row's time and In/Out into the add controls so they can be re-entered
		/// or adjusted.
		/// </summary>
		private void dgvDisplayTimes_CellContentClick(object sender, DataGridViewCellEventArgs e) {
			if (e.RowIndex > -1 && e.ColumnIndex > -1) {
				dgvDisplayTimes.AllowUserToAddRows = true;
				if (!dgvDisplayTimes.Rows[e.RowIndex].IsNewRow) {
					string dateTime = dgvDisplayTimes["ClockDateTime", e.RowIndex].Value.ToString();
					string clockInOut = dgvDisplayTimes["ClockInOut", e.RowIndex].Value.ToString();
					if (!string.IsNullOrWhiteSpace(dateTime)) {
						DateTime dateTime_ = DateTime.Parse(dateTime);
						dtpSaveTimesDate.Text	= dateTime_.ToString("yyyy-MM-dd");
						dtpSaveTimesTime.Text	= dateTime_.ToString("HH:mm:ss");
						cmbSaveTimesInOut.Text	= (clockInOut.ToLower().Contains("in") ? "In" : "Out");
					}
				}
			}
		}

		/// <summary>
		/// Caches punches from the 1st of the month two months back, newest first, in the hidden
		/// grid that getUpdatedFormattedTimes reads.
		/// </summary>
		private void Clock_In_Form_Load(object sender, EventArgs e) {
			// preload the dgv table
			DateTime dtAnchor = DateTime.Today.AddMonths(-2);
			string dtStringAnchor = dtAnchor.ToString("yyyy-MM-01 00:00:00");
			dgvTimeHolder.DataSource = DataAccess.getData.get_dt($"SELECT * FROM tblTimeClock WHERE MC_Number = '{Helper.carrier.Item1}' AND ClockDateTime >= '{dtStringAnchor}' ORDER BY ClockDateTime DESC");
		}

		/// <summary>
		/// For admins, toggles the editor. Width 1185 reveals groupBox2, which sits at x = 756 and
		/// is off-screen at width 755.
		/// </summary>
		private void labelShowEditor_DoubleClick(object sender, EventArgs e) {
			if (Helper.user_Level.ToLower() == "admin") {
				if (groupBox2.Visible) {
					groupBox2.Visible = false;
					groupBox1.Visible = false;
					panel1.Visible = false;
					btnGetPayStub.Visible = false;
					this.MaximumSize = new Size(755, 515);
					this.MinimumSize = new Size(755, 515);
					labelShowEditor.Text = "Double Click Here For More Info";
				}
				else {
					groupBox2.Visible = true;
					btnGetPayStub.Visible = true;
					this.MaximumSize = new Size(1185, 515);
					this.MinimumSize = new Size(1185, 515);
					labelShowEditor.Text = "Double Click Here For Less Info";
					dgvDisplayTimes.AllowUserToAddRows = true;
				}
			}
			else {
				labelShowEditor.Text = "For Admin Only. Double Click Here For More Info";
			}
		}

		/// <summary>
		/// Shows the typed staff member's hours without a password and pushes the wage panel behind
		/// the grid.
		/// </summary>
		private void btnAdminViewHours_Click(object sender, EventArgs e) {
			if (!string.IsNullOrWhiteSpace(txtEmployNum.Text) && Helper.user_Level.ToLower() == "admin") {
				getEmployeeHours("Admin");
				panel1.SendToBack();
			}
			else {
				showAlert.msg_Info("Please enter a Staff Number before you proceed.", "Staff Number Is Required");
			}
			// lets show the hours if any and adjust the size of the group box
			try {
				groupBox1.Width = lblClockInHours.Width;
			}
			catch {
				// no need to throw an error here
			}
		}

		/// <summary>
		/// Puts the wage panel in front of the hours grid that shares its rectangle.
		/// </summary>
		private void btnAdminViewWageCalculator_Click(object sender, EventArgs e) {
			if (!string.IsNullOrWhiteSpace(txtEmployNum.Text) && Helper.user_Level.ToLower() == "admin") {
				panel1.Visible = true;
				panel1.BringToFront();
			}
		}

		/// <summary>
		/// Repeats the "0.000 Hours" visibility rule so the label tracks text set anywhere in the
		/// form.
		/// </summary>
		private void timerClock_Tick(object sender, EventArgs e) {
			if (string.IsNullOrWhiteSpace(lblClockInHours.Text) || lblClockInHours.Text.Substring(0, 11) == "0.000 Hours") {
				lblClockInHours.Visible = false;
			}
			else {
				lblClockInHours.Visible = true;
			}
		}

		/// <summary>
		/// Disposing components also disposes timerClock, which was created inside that container.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires the events: Leave on staff number, password and both range
		/// pickers; Load; and the editor grid's click, edit, error and rows-added handlers.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.lblGreeting = new Label();
			this.txtEmployPass = new TextBox();
			this.txtEmployNum = new TextBox();
			this.label2 = new Label();
			this.label1 = new Label();
			this.btnClockInClockInOrOut = new Button();
			this.dgvClockInShowTimes = new DataGridView();
			this.lblClockInTime = new Label();
			this.lblClockInDate = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.btnClockInCancel = new Button();
			this.label7 = new Label();
			this.lblClockInHours = new Label();
			this.label3 = new Label();
			this.dtpClockInFrom = new DateTimePicker();
			this.label4 = new Label();
			this.dtpClockInTo = new DateTimePicker();
			this.btnGetPayStub = new Button();
			this.panel1 = new Panel();
			this.textBox3 = new TextBox();
			this.label14 = new Label();
			this.label13 = new Label();
			this.comboBox3 = new ComboBox();
			this.label12 = new Label();
			this.comboBox2 = new ComboBox();
			this.label11 = new Label();
			this.comboBox1 = new ComboBox();
			this.label10 = new Label();
			this.textBox2 = new TextBox();
			this.label9 = new Label();
			this.textBox1 = new TextBox();
			this.label8 = new Label();
			this.btnPrintPayStub = new Button();
			this.dtpPayDate = new DateTimePicker();
			this.label15 = new Label();
			this.label16 = new Label();
			this.label17 = new Label();
			this.groupBox1 = new GroupBox();
			this.btnAdminViewWageCalculator = new Button();
			this.btnAdminViewHours = new Button();
			this.label18 = new Label();
			this.groupBox2 = new GroupBox();
			this.dgvDisplayTimes = new DataGridView();
			this.btnUpdateTimes = new Button();
			this.label19 = new Label();
			this.btnClearData = new Button();
			this.btnSaveTimesCallInfo = new Button();
			this.lblSaveTimesLastEntry = new Label();
			this.btnSaveTimes = new Button();
			this.cmbSaveTimesInOut = new ComboBox();
			this.dtpSaveTimesTime = new DateTimePicker();
			this.dtpSaveTimesDate = new DateTimePicker();
			this.cmbSaveTimesStaff = new ComboBox();
			this.label20 = new Label();
			this.label21 = new Label();
			this.label22 = new Label();
			this.label23 = new Label();
			this.lstSaveTimesList = new ListView();
			this.columnHeader7 = new ColumnHeader();
			this.columnHeader8 = new ColumnHeader();
			this.columnHeader9 = new ColumnHeader();
			this.columnHeader10 = new ColumnHeader();
			this.labelShowEditor = new Label();
			this.richTextBox1 = new RichTextBox();
			this.textBox4 = new TextBox();
			this.dgvTimeHolder = new DataGridView();
			this.lblLastAndThisWeek = new Label();
			this.timerClock = new Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dgvClockInShowTimes)).BeginInit();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvDisplayTimes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvTimeHolder)).BeginInit();
			this.SuspendLayout();
			// 
			// lblGreeting
			// 
			this.lblGreeting.AutoSize = true;
			this.lblGreeting.Font = new Font("Calibri", 14F, FontStyle.Bold);
			this.lblGreeting.Location = new Point(296, 3);
			this.lblGreeting.Name = "lblGreeting";
			this.lblGreeting.Size = new Size(134, 23);
			this.lblGreeting.TabIndex = 6;
			this.lblGreeting.Text = "Good afternoon";
			this.lblGreeting.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// txtEmployPass
			// 
			this.txtEmployPass.BackColor = Color.LightSkyBlue;
			this.txtEmployPass.Font = new Font("Calibri", 12F);
			this.txtEmployPass.Location = new Point(172, 92);
			this.txtEmployPass.Name = "txtEmployPass";
			this.txtEmployPass.PasswordChar = '*';
			this.txtEmployPass.Size = new Size(92, 27);
			this.txtEmployPass.TabIndex = 9;
			this.txtEmployPass.TextAlign = HorizontalAlignment.Center;
			this.txtEmployPass.Leave += new EventHandler(this.TxtEmployPass_Leave);
			// 
			// txtEmployNum
			// 
			this.txtEmployNum.BackColor = Color.LightSkyBlue;
			this.txtEmployNum.Font = new Font("Calibri", 12F, FontStyle.Bold);
			this.txtEmployNum.Location = new Point(172, 64);
			this.txtEmployNum.Name = "txtEmployNum";
			this.txtEmployNum.Size = new Size(92, 27);
			this.txtEmployNum.TabIndex = 8;
			this.txtEmployNum.TextAlign = HorizontalAlignment.Center;
			this.txtEmployNum.Leave += new EventHandler(this.TxtEmployNum_Leave);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new Font("Calibri", 12F, FontStyle.Bold);
			this.label2.Location = new Point(55, 92);
			this.label2.Name = "label2";
			this.label2.Size = new Size(78, 19);
			this.label2.TabIndex = 11;
			this.label2.Text = "Password:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new Font("Calibri", 12F, FontStyle.Bold);
			this.label1.Location = new Point(55, 64);
			this.label1.Name = "label1";
			this.label1.Size = new Size(105, 19);
			this.label1.TabIndex = 10;
			this.label1.Text = "Staff Number:";
			// 
			// btnClockInClockInOrOut
			// 
			this.btnClockInClockInOrOut.DialogResult = DialogResult.Cancel;
			this.btnClockInClockInOrOut.Font = new Font("Franklin Gothic Heavy", 18F, FontStyle.Bold);
			this.btnClockInClockInOrOut.Location = new Point(58, 195);
			this.btnClockInClockInOrOut.Name = "btnClockInClockInOrOut";
			this.btnClockInClockInOrOut.Size = new Size(209, 63);
			this.btnClockInClockInOrOut.TabIndex = 12;
			this.btnClockInClockInOrOut.Text = "Clock Out";
			this.btnClockInClockInOrOut.UseVisualStyleBackColor = true;
			this.btnClockInClockInOrOut.Click += new EventHandler(this.BtnClockInClockInOrOut_Click);
			// 
			// dgvClockInShowTimes
			// 
			this.dgvClockInShowTimes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvClockInShowTimes.Location = new Point(301, 28);
			this.dgvClockInShowTimes.Name = "dgvClockInShowTimes";
			this.dgvClockInShowTimes.Size = new Size(407, 215);
			this.dgvClockInShowTimes.TabIndex = 13;
			this.dgvClockInShowTimes.Visible = false;
			// 
			// lblClockInTime
			// 
			this.lblClockInTime.AutoSize = true;
			this.lblClockInTime.Font = new Font("Franklin Gothic Heavy", 16F, FontStyle.Bold);
			this.lblClockInTime.ForeColor = Color.Black;
			this.lblClockInTime.Location = new Point(609, 299);
			this.lblClockInTime.Name = "lblClockInTime";
			this.lblClockInTime.Size = new Size(117, 28);
			this.lblClockInTime.TabIndex = 14;
			this.lblClockInTime.Text = "10:01 AM";
			this.lblClockInTime.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lblClockInDate
			// 
			this.lblClockInDate.AutoSize = true;
			this.lblClockInDate.Font = new Font("Franklin Gothic Heavy", 16F, FontStyle.Bold);
			this.lblClockInDate.ForeColor = Color.Black;
			this.lblClockInDate.Location = new Point(466, 299);
			this.lblClockInDate.Name = "lblClockInDate";
			this.lblClockInDate.Size = new Size(148, 28);
			this.lblClockInDate.TabIndex = 15;
			this.lblClockInDate.Text = "09/16/2019";
			this.lblClockInDate.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new Font("Calibri", 14F);
			this.label5.ForeColor = Color.Black;
			this.label5.Location = new Point(498, 276);
			this.label5.Name = "label5";
			this.label5.Size = new Size(46, 23);
			this.label5.TabIndex = 16;
			this.label5.Text = "Date";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new Font("Calibri", 14F);
			this.label6.ForeColor = Color.Black;
			this.label6.Location = new Point(626, 276);
			this.label6.Name = "label6";
			this.label6.Size = new Size(47, 23);
			this.label6.TabIndex = 17;
			this.label6.Text = "Time";
			// 
			// btnClockInCancel
			// 
			this.btnClockInCancel.BackColor = Color.Navy;
			this.btnClockInCancel.DialogResult = DialogResult.Cancel;
			this.btnClockInCancel.Font = new Font("Calibri", 10F, FontStyle.Bold);
			this.btnClockInCancel.ForeColor = Color.White;
			this.btnClockInCancel.Location = new Point(653, 416);
			this.btnClockInCancel.Name = "btnClockInCancel";
			this.btnClockInCancel.Size = new Size(55, 36);
			this.btnClockInCancel.TabIndex = 18;
			this.btnClockInCancel.Text = "Close";
			this.btnClockInCancel.UseVisualStyleBackColor = false;
			this.btnClockInCancel.Click += new EventHandler(this.BtnClockInCancel_Click);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.BackColor = Color.Yellow;
			this.label7.Font = new Font("Calibri", 12F);
			this.label7.Location = new Point(59, 124);
			this.label7.Name = "label7";
			this.label7.Size = new Size(189, 19);
			this.label7.TabIndex = 19;
			this.label7.Text = "Last Clocked In at 08:02 AM";
			this.label7.TextAlign = ContentAlignment.MiddleCenter;
			this.label7.Visible = false;
			// 
			// lblClockInHours
			// 
			this.lblClockInHours.AutoSize = true;
			this.lblClockInHours.BackColor = Color.Yellow;
			this.lblClockInHours.Font = new Font("Calibri", 12F);
			this.lblClockInHours.Location = new Point(21, 314);
			this.lblClockInHours.Name = "lblClockInHours";
			this.lblClockInHours.Size = new Size(318, 19);
			this.lblClockInHours.TabIndex = 20;
			this.lblClockInHours.Text = "2.65 Hours  -  Period:  09/15/2019 - 09/22/2019";
			this.lblClockInHours.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new Font("Calibri", 8.25F, FontStyle.Bold);
			this.label3.Location = new Point(22, 268);
			this.label3.Name = "label3";
			this.label3.Size = new Size(34, 13);
			this.label3.TabIndex = 21;
			this.label3.Text = "From:";
			this.label3.Visible = false;
			// 
			// dtpClockInFrom
			// 
			this.dtpClockInFrom.Font = new Font("Calibri", 8.25F);
			this.dtpClockInFrom.Location = new Point(58, 264);
			this.dtpClockInFrom.Name = "dtpClockInFrom";
			this.dtpClockInFrom.Size = new Size(209, 21);
			this.dtpClockInFrom.TabIndex = 22;
			this.dtpClockInFrom.Visible = false;
			this.dtpClockInFrom.Leave += new EventHandler(this.DtpClockInFrom_Leave);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new Font("Calibri", 8.25F, FontStyle.Bold);
			this.label4.Location = new Point(22, 293);
			this.label4.Name = "label4";
			this.label4.Size = new Size(20, 13);
			this.label4.TabIndex = 21;
			this.label4.Text = "To:";
			this.label4.Visible = false;
			// 
			// dtpClockInTo
			// 
			this.dtpClockInTo.Font = new Font("Calibri", 8.25F);
			this.dtpClockInTo.Location = new Point(58, 289);
			this.dtpClockInTo.Name = "dtpClockInTo";
			this.dtpClockInTo.Size = new Size(209, 21);
			this.dtpClockInTo.TabIndex = 22;
			this.dtpClockInTo.Visible = false;
			this.dtpClockInTo.Leave += new EventHandler(this.DtpClockInTo_Leave);
			// 
			// btnGetPayStub
			// 
			this.btnGetPayStub.BackColor = Color.Navy;
			this.btnGetPayStub.DialogResult = DialogResult.Cancel;
			this.btnGetPayStub.Font = new Font("Calibri", 10F, FontStyle.Bold);
			this.btnGetPayStub.ForeColor = Color.White;
			this.btnGetPayStub.Location = new Point(586, 383);
			this.btnGetPayStub.Name = "btnGetPayStub";
			this.btnGetPayStub.Size = new Size(122, 27);
			this.btnGetPayStub.TabIndex = 23;
			this.btnGetPayStub.Text = "Get PayStub";
			this.btnGetPayStub.UseVisualStyleBackColor = false;
			this.btnGetPayStub.Click += new EventHandler(this.btnGetPayStub_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = Color.SteelBlue;
			this.panel1.Controls.Add(this.textBox3);
			this.panel1.Controls.Add(this.label14);
			this.panel1.Controls.Add(this.label13);
			this.panel1.Controls.Add(this.comboBox3);
			this.panel1.Controls.Add(this.label12);
			this.panel1.Controls.Add(this.comboBox2);
			this.panel1.Controls.Add(this.label11);
			this.panel1.Controls.Add(this.comboBox1);
			this.panel1.Controls.Add(this.label10);
			this.panel1.Controls.Add(this.textBox2);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Location = new Point(343, 47);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(407, 234);
			this.panel1.TabIndex = 24;
			this.panel1.Visible = false;
			// 
			// textBox3
			// 
			this.textBox3.Font = new Font("Calibri", 12F);
			this.textBox3.Location = new Point(235, 188);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new Size(126, 27);
			this.textBox3.TabIndex = 22;
			this.textBox3.Text = "0.00";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Font = new Font("Calibri", 12F);
			this.label14.Location = new Point(34, 192);
			this.label14.Name = "label14";
			this.label14.Size = new Size(188, 19);
			this.label14.TabIndex = 23;
			this.label14.Text = "Additional Tax Withholding:";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new Font("Calibri", 14F, FontStyle.Bold);
			this.label13.Location = new Point(34, 6);
			this.label13.Name = "label13";
			this.label13.Size = new Size(100, 23);
			this.label13.TabIndex = 21;
			this.label13.Text = "Staff ID:  02";
			this.label13.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// comboBox3
			// 
			this.comboBox3.Font = new Font("Calibri", 12F);
			this.comboBox3.FormattingEnabled = true;
			this.comboBox3.Items.AddRange(new object[] { "Weekly", "BiWeekly", "Monthly" });
			this.comboBox3.Location = new Point(235, 154);
			this.comboBox3.Name = "comboBox3";
			this.comboBox3.Size = new Size(126, 27);
			this.comboBox3.TabIndex = 20;
			this.comboBox3.Text = "BiWeekly";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Font = new Font("Calibri", 12F);
			this.label12.Location = new Point(34, 158);
			this.label12.Name = "label12";
			this.label12.Size = new Size(120, 19);
			this.label12.TabIndex = 19;
			this.label12.Text = "Pay Cycle Period:";
			// 
			// comboBox2
			// 
			this.comboBox2.Font = new Font("Calibri", 12F);
			this.comboBox2.FormattingEnabled = true;
			this.comboBox2.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.comboBox2.Location = new Point(235, 125);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new Size(126, 27);
			this.comboBox2.TabIndex = 18;
			this.comboBox2.Text = "3";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Font = new Font("Calibri", 12F);
			this.label11.Location = new Point(34, 129);
			this.label11.Name = "label11";
			this.label11.Size = new Size(166, 19);
			this.label11.TabIndex = 17;
			this.label11.Text = "W-4 Exemption Number:";
			// 
			// comboBox1
			// 
			this.comboBox1.Font = new Font("Calibri", 12F);
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Items.AddRange(new object[] { "Married", "Single" });
			this.comboBox1.Location = new Point(235, 96);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new Size(126, 27);
			this.comboBox1.TabIndex = 16;
			this.comboBox1.Text = "Married";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new Font("Calibri", 12F);
			this.label10.Location = new Point(34, 100);
			this.label10.Name = "label10";
			this.label10.Size = new Size(122, 19);
			this.label10.TabIndex = 15;
			this.label10.Text = "W-4 Filing Status:";
			// 
			// textBox2
			// 
			this.textBox2.Font = new Font("Calibri", 12F);
			this.textBox2.Location = new Point(235, 63);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new Size(126, 27);
			this.textBox2.TabIndex = 13;
			this.textBox2.Text = "16.50";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new Font("Calibri", 12F);
			this.label9.Location = new Point(34, 67);
			this.label9.Name = "label9";
			this.label9.Size = new Size(153, 19);
			this.label9.TabIndex = 14;
			this.label9.Text = "Hourly Overtime Rate:";
			// 
			// textBox1
			// 
			this.textBox1.Font = new Font("Calibri", 12F);
			this.textBox1.Location = new Point(235, 34);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(126, 27);
			this.textBox1.TabIndex = 11;
			this.textBox1.Text = "11.00";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new Font("Calibri", 12F);
			this.label8.Location = new Point(34, 38);
			this.label8.Name = "label8";
			this.label8.Size = new Size(116, 19);
			this.label8.TabIndex = 12;
			this.label8.Text = "Hourly Pay Rate:";
			// 
			// btnPrintPayStub
			// 
			this.btnPrintPayStub.BackColor = Color.Navy;
			this.btnPrintPayStub.Font = new Font("Calibri", 10F, FontStyle.Bold);
			this.btnPrintPayStub.ForeColor = Color.White;
			this.btnPrintPayStub.Location = new Point(251, 62);
			this.btnPrintPayStub.Name = "btnPrintPayStub";
			this.btnPrintPayStub.Size = new Size(112, 27);
			this.btnPrintPayStub.TabIndex = 25;
			this.btnPrintPayStub.Text = "Print Paystub";
			this.btnPrintPayStub.UseVisualStyleBackColor = false;
			this.btnPrintPayStub.Click += new EventHandler(this.btnPrintPayStub_Click);
			// 
			// dtpPayDate
			// 
			this.dtpPayDate.Location = new Point(64, 64);
			this.dtpPayDate.Name = "dtpPayDate";
			this.dtpPayDate.Size = new Size(188, 22);
			this.dtpPayDate.TabIndex = 27;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Font = new Font("Calibri", 9F);
			this.label15.Location = new Point(6, 68);
			this.label15.Name = "label15";
			this.label15.Size = new Size(57, 14);
			this.label15.TabIndex = 26;
			this.label15.Text = "Pay Date:";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Font = new Font("Calibri", 10F);
			this.label16.Location = new Point(6, 42);
			this.label16.Name = "label16";
			this.label16.Size = new Size(132, 17);
			this.label16.TabIndex = 28;
			this.label16.Text = "Paid thru: 11/09/2020";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Font = new Font("Calibri", 10F);
			this.label17.Location = new Point(189, 42);
			this.label17.Name = "label17";
			this.label17.Size = new Size(158, 17);
			this.label17.TabIndex = 29;
			this.label17.Text = "Last Pay Date: 11/09/2020";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = Color.LightSkyBlue;
			this.groupBox1.Controls.Add(this.btnAdminViewWageCalculator);
			this.groupBox1.Controls.Add(this.dtpPayDate);
			this.groupBox1.Controls.Add(this.btnAdminViewHours);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.btnPrintPayStub);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Font = new Font("Calibri", 9F);
			this.groupBox1.Location = new Point(22, 358);
			this.groupBox1.MaximumSize = new Size(408, 94);
			this.groupBox1.MinimumSize = new Size(378, 94);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(408, 94);
			this.groupBox1.TabIndex = 30;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Finalize And Print Checkstub";
			this.groupBox1.Visible = false;
			// 
			// btnAdminViewWageCalculator
			// 
			this.btnAdminViewWageCalculator.BackColor = Color.Navy;
			this.btnAdminViewWageCalculator.DialogResult = DialogResult.Cancel;
			this.btnAdminViewWageCalculator.Font = new Font("Calibri", 10F, FontStyle.Bold);
			this.btnAdminViewWageCalculator.ForeColor = Color.White;
			this.btnAdminViewWageCalculator.Location = new Point(194, 15);
			this.btnAdminViewWageCalculator.Name = "btnAdminViewWageCalculator";
			this.btnAdminViewWageCalculator.Size = new Size(169, 27);
			this.btnAdminViewWageCalculator.TabIndex = 37;
			this.btnAdminViewWageCalculator.Text = "View Wage Calculator";
			this.btnAdminViewWageCalculator.UseVisualStyleBackColor = false;
			this.btnAdminViewWageCalculator.Click += new EventHandler(this.btnAdminViewWageCalculator_Click);
			// 
			// btnAdminViewHours
			// 
			this.btnAdminViewHours.BackColor = Color.Navy;
			this.btnAdminViewHours.DialogResult = DialogResult.Cancel;
			this.btnAdminViewHours.Font = new Font("Calibri", 10F, FontStyle.Bold);
			this.btnAdminViewHours.ForeColor = Color.White;
			this.btnAdminViewHours.Location = new Point(10, 15);
			this.btnAdminViewHours.Name = "btnAdminViewHours";
			this.btnAdminViewHours.Size = new Size(122, 27);
			this.btnAdminViewHours.TabIndex = 36;
			this.btnAdminViewHours.Text = "View Hours";
			this.btnAdminViewHours.UseVisualStyleBackColor = false;
			this.btnAdminViewHours.Click += new EventHandler(this.btnAdminViewHours_Click);
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Font = new Font("Calibri", 18F, FontStyle.Bold);
			this.label18.Location = new Point(52, 3);
			this.label18.Name = "label18";
			this.label18.Size = new Size(122, 29);
			this.label18.TabIndex = 31;
			this.label18.Text = "Time Clock";
			this.label18.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = Color.LightSkyBlue;
			this.groupBox2.Controls.Add(this.dgvDisplayTimes);
			this.groupBox2.Controls.Add(this.btnUpdateTimes);
			this.groupBox2.Controls.Add(this.label19);
			this.groupBox2.Controls.Add(this.btnClearData);
			this.groupBox2.Controls.Add(this.btnSaveTimesCallInfo);
			this.groupBox2.Controls.Add(this.lblSaveTimesLastEntry);
			this.groupBox2.Controls.Add(this.btnSaveTimes);
			this.groupBox2.Controls.Add(this.cmbSaveTimesInOut);
			this.groupBox2.Controls.Add(this.dtpSaveTimesTime);
			this.groupBox2.Controls.Add(this.dtpSaveTimesDate);
			this.groupBox2.Controls.Add(this.cmbSaveTimesStaff);
			this.groupBox2.Controls.Add(this.label20);
			this.groupBox2.Controls.Add(this.label21);
			this.groupBox2.Controls.Add(this.label22);
			this.groupBox2.Controls.Add(this.label23);
			this.groupBox2.Location = new Point(756, 29);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(370, 386);
			this.groupBox2.TabIndex = 32;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Enter/Edit Times";
			this.groupBox2.Visible = false;
			// 
			// dgvDisplayTimes
			// 
			this.dgvDisplayTimes.BackgroundColor = Color.LightSkyBlue;
			this.dgvDisplayTimes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDisplayTimes.Location = new Point(5, 116);
			this.dgvDisplayTimes.Name = "dgvDisplayTimes";
			this.dgvDisplayTimes.Size = new Size(360, 255);
			this.dgvDisplayTimes.TabIndex = 12;
			this.dgvDisplayTimes.CellContentClick += new DataGridViewCellEventHandler(this.dgvDisplayTimes_CellContentClick);
			this.dgvDisplayTimes.CellEndEdit += new DataGridViewCellEventHandler(this.dgvDisplayTimes_CellEndEdit);
			this.dgvDisplayTimes.DataError += new DataGridViewDataErrorEventHandler(this.dgvDisplayTimes_DataError);
			this.dgvDisplayTimes.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvDisplayTimes_RowsAdded);
			// 
			// btnUpdateTimes
			// 
			this.btnUpdateTimes.BackColor = Color.Navy;
			this.btnUpdateTimes.Font = new Font("Calibri", 11F, FontStyle.Bold);
			this.btnUpdateTimes.ForeColor = Color.White;
			this.btnUpdateTimes.Location = new Point(259, 81);
			this.btnUpdateTimes.Name = "btnUpdateTimes";
			this.btnUpdateTimes.Size = new Size(107, 30);
			this.btnUpdateTimes.TabIndex = 11;
			this.btnUpdateTimes.Text = "Save Times";
			this.btnUpdateTimes.UseVisualStyleBackColor = false;
			this.btnUpdateTimes.Click += new EventHandler(this.btnUpdateTimes_Click);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label19.Location = new Point(191, 8);
			this.label19.Name = "label19";
			this.label19.Size = new Size(103, 13);
			this.label19.TabIndex = 10;
			this.label19.Text = "To edit Time, select it";
			this.label19.Visible = false;
			// 
			// btnClearData
			// 
			this.btnClearData.BackColor = Color.Navy;
			this.btnClearData.Font = new Font("Calibri", 9F);
			this.btnClearData.ForeColor = Color.White;
			this.btnClearData.Location = new Point(81, 82);
			this.btnClearData.Name = "btnClearData";
			this.btnClearData.Size = new Size(77, 28);
			this.btnClearData.TabIndex = 8;
			this.btnClearData.Text = "Clear Data";
			this.btnClearData.UseVisualStyleBackColor = false;
			this.btnClearData.Click += new EventHandler(this.btnClearData_Click);
			// 
			// btnSaveTimesCallInfo
			// 
			this.btnSaveTimesCallInfo.BackColor = Color.Navy;
			this.btnSaveTimesCallInfo.Font = new Font("Calibri", 9F);
			this.btnSaveTimesCallInfo.ForeColor = Color.White;
			this.btnSaveTimesCallInfo.Location = new Point(6, 82);
			this.btnSaveTimesCallInfo.Name = "btnSaveTimesCallInfo";
			this.btnSaveTimesCallInfo.Size = new Size(77, 28);
			this.btnSaveTimesCallInfo.TabIndex = 7;
			this.btnSaveTimesCallInfo.Text = "Get Info";
			this.btnSaveTimesCallInfo.UseVisualStyleBackColor = false;
			this.btnSaveTimesCallInfo.Click += new EventHandler(this.btnSaveTimesCallInfo_Click);
			// 
			// lblSaveTimesLastEntry
			// 
			this.lblSaveTimesLastEntry.AutoSize = true;
			this.lblSaveTimesLastEntry.Location = new Point(9, 20);
			this.lblSaveTimesLastEntry.Name = "lblSaveTimesLastEntry";
			this.lblSaveTimesLastEntry.Size = new Size(41, 13);
			this.lblSaveTimesLastEntry.TabIndex = 6;
			this.lblSaveTimesLastEntry.Text = "label14";
			this.lblSaveTimesLastEntry.Visible = false;
			// 
			// btnSaveTimes
			// 
			this.btnSaveTimes.BackColor = Color.Navy;
			this.btnSaveTimes.Font = new Font("Calibri", 9F);
			this.btnSaveTimes.ForeColor = Color.White;
			this.btnSaveTimes.Location = new Point(157, 82);
			this.btnSaveTimes.Name = "btnSaveTimes";
			this.btnSaveTimes.Size = new Size(104, 28);
			this.btnSaveTimes.TabIndex = 5;
			this.btnSaveTimes.Text = "Add New Times";
			this.btnSaveTimes.UseVisualStyleBackColor = false;
			this.btnSaveTimes.Click += new EventHandler(this.btnSaveTimes_Click);
			// 
			// cmbSaveTimesInOut
			// 
			this.cmbSaveTimesInOut.AutoCompleteCustomSource.AddRange(new string[] { "In", "Out" });
			this.cmbSaveTimesInOut.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			this.cmbSaveTimesInOut.AutoCompleteSource = AutoCompleteSource.ListItems;
			this.cmbSaveTimesInOut.Font = new Font("Calibri", 9F, FontStyle.Bold);
			this.cmbSaveTimesInOut.FormattingEnabled = true;
			this.cmbSaveTimesInOut.Items.AddRange(new object[] { "In", "Out" });
			this.cmbSaveTimesInOut.Location = new Point(318, 55);
			this.cmbSaveTimesInOut.Name = "cmbSaveTimesInOut";
			this.cmbSaveTimesInOut.Size = new Size(48, 22);
			this.cmbSaveTimesInOut.TabIndex = 4;
			// 
			// dtpSaveTimesTime
			// 
			this.dtpSaveTimesTime.CustomFormat = "h:mm tt";
			this.dtpSaveTimesTime.Font = new Font("Calibri", 9F, FontStyle.Bold);
			this.dtpSaveTimesTime.Format = DateTimePickerFormat.Custom;
			this.dtpSaveTimesTime.Location = new Point(242, 55);
			this.dtpSaveTimesTime.Name = "dtpSaveTimesTime";
			this.dtpSaveTimesTime.Size = new Size(75, 22);
			this.dtpSaveTimesTime.TabIndex = 3;
			// 
			// dtpSaveTimesDate
			// 
			this.dtpSaveTimesDate.Font = new Font("Calibri", 9F, FontStyle.Bold);
			this.dtpSaveTimesDate.Format = DateTimePickerFormat.Short;
			this.dtpSaveTimesDate.Location = new Point(153, 55);
			this.dtpSaveTimesDate.Name = "dtpSaveTimesDate";
			this.dtpSaveTimesDate.Size = new Size(88, 22);
			this.dtpSaveTimesDate.TabIndex = 2;
			// 
			// cmbSaveTimesStaff
			// 
			this.cmbSaveTimesStaff.Font = new Font("Calibri", 9F, FontStyle.Bold);
			this.cmbSaveTimesStaff.FormattingEnabled = true;
			this.cmbSaveTimesStaff.Location = new Point(6, 55);
			this.cmbSaveTimesStaff.Name = "cmbSaveTimesStaff";
			this.cmbSaveTimesStaff.Size = new Size(145, 22);
			this.cmbSaveTimesStaff.TabIndex = 1;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Font = new Font("Calibri", 10F);
			this.label20.Location = new Point(316, 37);
			this.label20.Name = "label20";
			this.label20.Size = new Size(45, 17);
			this.label20.TabIndex = 0;
			this.label20.Text = "In/Out";
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Font = new Font("Calibri", 10F);
			this.label21.Location = new Point(255, 37);
			this.label21.Name = "label21";
			this.label21.Size = new Size(36, 17);
			this.label21.TabIndex = 0;
			this.label21.Text = "Time";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Font = new Font("Calibri", 10F);
			this.label22.Location = new Point(175, 37);
			this.label22.Name = "label22";
			this.label22.Size = new Size(36, 17);
			this.label22.TabIndex = 0;
			this.label22.Text = "Date";
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Font = new Font("Calibri", 10F);
			this.label23.Location = new Point(17, 37);
			this.label23.Name = "label23";
			this.label23.Size = new Size(78, 17);
			this.label23.TabIndex = 0;
			this.label23.Text = "Select Staff#";
			// 
			// lstSaveTimesList
			// 
			this.lstSaveTimesList.Columns.AddRange(new ColumnHeader[] { this.columnHeader7, this.columnHeader8, this.columnHeader9, this.columnHeader10 });
			this.lstSaveTimesList.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lstSaveTimesList.HideSelection = false;
			this.lstSaveTimesList.Location = new Point(756, 62);
			this.lstSaveTimesList.Name = "lstSaveTimesList";
			this.lstSaveTimesList.Size = new Size(360, 100);
			this.lstSaveTimesList.TabIndex = 9;
			this.lstSaveTimesList.UseCompatibleStateImageBehavior = false;
			this.lstSaveTimesList.View = View.Details;
			this.lstSaveTimesList.Visible = false;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Date & Time";
			this.columnHeader7.Width = 250;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "EntryID";
			this.columnHeader8.Width = 0;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Width = 0;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Width = 0;
			// 
			// labelShowEditor
			// 
			this.labelShowEditor.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.labelShowEditor.AutoSize = true;
			this.labelShowEditor.Font = new Font("Franklin Gothic Demi", 9F);
			this.labelShowEditor.Location = new Point(962, 455);
			this.labelShowEditor.Name = "labelShowEditor";
			this.labelShowEditor.Size = new Size(173, 16);
			this.labelShowEditor.TabIndex = 33;
			this.labelShowEditor.Text = "Double Click Here For More Info";
			this.labelShowEditor.TextAlign = ContentAlignment.MiddleCenter;
			this.labelShowEditor.DoubleClick += new EventHandler(this.labelShowEditor_DoubleClick);
			// 
			// richTextBox1
			// 
			this.richTextBox1.Location = new Point(356, 281);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new Size(60, 20);
			this.richTextBox1.TabIndex = 34;
			this.richTextBox1.Text = "";
			this.richTextBox1.Visible = false;
			// 
			// textBox4
			// 
			this.textBox4.BackColor = Color.Yellow;
			this.textBox4.BorderStyle = BorderStyle.None;
			this.textBox4.Font = new Font("Calibri", 12F);
			this.textBox4.Location = new Point(727, 383);
			this.textBox4.Multiline = true;
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new Size(208, 78);
			this.textBox4.TabIndex = 35;
			this.textBox4.TextAlign = HorizontalAlignment.Center;
			// 
			// dgvTimeHolder
			// 
			this.dgvTimeHolder.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvTimeHolder.Location = new Point(406, 383);
			this.dgvTimeHolder.Name = "dgvTimeHolder";
			this.dgvTimeHolder.Size = new Size(174, 52);
			this.dgvTimeHolder.TabIndex = 36;
			this.dgvTimeHolder.Visible = false;
			// 
			// lblLastAndThisWeek
			// 
			this.lblLastAndThisWeek.AutoSize = true;
			this.lblLastAndThisWeek.BackColor = Color.Yellow;
			this.lblLastAndThisWeek.Font = new Font("Calibri", 12F);
			this.lblLastAndThisWeek.Location = new Point(378, 329);
			this.lblLastAndThisWeek.Name = "lblLastAndThisWeek";
			this.lblLastAndThisWeek.Size = new Size(364, 19);
			this.lblLastAndThisWeek.TabIndex = 37;
			this.lblLastAndThisWeek.Text = "Last Week: 45 hrs 33 mins | This Week: 42 hrs 22 mins";
			this.lblLastAndThisWeek.TextAlign = ContentAlignment.MiddleCenter;
			this.lblLastAndThisWeek.Visible = false;
			// 
			// timerClock
			// 
			this.timerClock.Tick += new EventHandler(this.timerClock_Tick);
			// 
			// Clock_In_Form
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.LightGray;
			this.CancelButton = this.btnClockInCancel;
			this.ClientSize = new Size(1143, 472);
			this.ControlBox = false;
			this.Controls.Add(this.lblLastAndThisWeek);
			this.Controls.Add(this.dgvTimeHolder);
			this.Controls.Add(this.textBox4);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.labelShowEditor);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.lstSaveTimesList);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnGetPayStub);
			this.Controls.Add(this.dtpClockInTo);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.dtpClockInFrom);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lblClockInHours);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.btnClockInCancel);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lblClockInDate);
			this.Controls.Add(this.lblClockInTime);
			this.Controls.Add(this.dgvClockInShowTimes);
			this.Controls.Add(this.btnClockInClockInOrOut);
			this.Controls.Add(this.txtEmployPass);
			this.Controls.Add(this.txtEmployNum);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblGreeting);
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			this.Name = "Clock_In_Form";
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Time Clock";
			this.Load += new EventHandler(this.Clock_In_Form_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgvClockInShowTimes)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvDisplayTimes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvTimeHolder)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Container for non-control components; timerClock is added to it in InitializeComponent.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Label lblGreeting;
		private TextBox txtEmployPass;
		private TextBox txtEmployNum;
		private Label label2;
		private Label label1;
		private Button btnClockInClockInOrOut;
		private DataGridView dgvClockInShowTimes;
		private Label lblClockInTime;
		private Label lblClockInDate;
		private Label label5;
		private Label label6;
		private Button btnClockInCancel;
		private Label label7;
		private Label lblClockInHours;
		private Label label3;
		private DateTimePicker dtpClockInFrom;
		private Label label4;
		private DateTimePicker dtpClockInTo;
		private Button btnGetPayStub;
		private Panel panel1;
		private TextBox textBox2;
		private Label label9;
		private TextBox textBox1;
		private Label label8;
		private ComboBox comboBox1;
		private Label label10;
		private ComboBox comboBox2;
		private Label label11;
		private ComboBox comboBox3;
		private Label label12;
		private Label label13;
		private TextBox textBox3;
		private Label label14;
		private Button btnPrintPayStub;
		private DateTimePicker dtpPayDate;
		private Label label15;
		private Label label16;
		private Label label17;
		private GroupBox groupBox1;
		private Label label18;
		private GroupBox groupBox2;
		private Button btnUpdateTimes;
		private Label label19;
		private ListView lstSaveTimesList;
		private ColumnHeader columnHeader7;
		private ColumnHeader columnHeader8;
		private ColumnHeader columnHeader9;
		private ColumnHeader columnHeader10;
		private Button btnClearData;
		private Button btnSaveTimesCallInfo;
		private Label lblSaveTimesLastEntry;
		private Button btnSaveTimes;
		private ComboBox cmbSaveTimesInOut;
		private DateTimePicker dtpSaveTimesTime;
		private DateTimePicker dtpSaveTimesDate;
		private ComboBox cmbSaveTimesStaff;
		private Label label20;
		private Label label21;
		private Label label22;
		private Label label23;
		private DataGridView dgvDisplayTimes;
		private Label labelShowEditor;
		private RichTextBox richTextBox1;
		private TextBox textBox4;
		private Button btnAdminViewHours;
		private Button btnAdminViewWageCalculator;
		/// <summary>
		/// Hidden grid used only to hold the raw punch table between handlers.
		/// </summary>
		private DataGridView dgvTimeHolder;
		private Label lblLastAndThisWeek;
		private Timer timerClock;
	}
}
