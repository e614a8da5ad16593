/*
 * Runs the login panel and the main form's clock tick. The Shown handler raises the login panel
 * and loads a map page. The login click checks the credentials against a support list or through
 * loginValidator. When the MC number differs from the carrier last loaded, it switches carriers
 * and waits up to 60 seconds for the loads table, then reveals the workspace or shows the failure
 * state. Success starts the clock timer, whose ticks refresh vehicle positions, act on the shared
 * still_authorized flag (set by the login task and the tick's worker) and run timed refreshes.
 */
using ELNEBEX.BusinessLogic.companyCarrier;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.income;
using ELNEBEX.BusinessLogic.LogBooks.KeepTruckin;
using ELNEBEX.BusinessLogic.Reports;
using ELNEBEX.BusinessLogic.validate;
using ELNEBEX.DataAccess;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ELNEBEX
{
	public partial class Form1 : Form
	{
		private async void Form1_Shown(object sender, EventArgs e)
		{
			panelLogin.BringToFront(); // again now that the windows exist: Mono stacks them in creation order
			// CoreWebView2 is used right after this, so the initialization has to finish before
			// navigating.
			await InitializeWebViewLogBooks();

			// Four fixed points in JavaScript object syntax with unquoted keys, which
			// LogBooksLocations turns into the page shown before any tick supplies tracker data.
			string dsPoints = "[ \r\n{ lon: -96.69111, lat: 32.90361, name: \"Point A | (555) 010-0101\" },\r\n{ lon: -96.437559, lat: 32.92562, name: \"Point B\" },\r\n{ lon: -96.796989, lat: 32.776664, name: \"Point C | (555) 010-0102\" },\r\n{ lon: -97.330569, lat: 32.755488, name: \"Point D\" }\r\n]";

			webView2LogBooks.CoreWebView2.NavigateToString(LogBooksLocations(dsPoints));
		}

		private async void btnLogin_Click(object sender, EventArgs e)
		{
			// Counts the milliseconds spent polling for the loads table. Reaching 60000 marks a
			// timeout.
			int waitedMs = 0;
			string mcNumber = txtLoginMCNumber.Text.Trim();
			lg.mc_number = txtLoginMCNumber.Text.Trim();
			lg.username = txtLoginUserName.Text.Trim();
			lg.password = txtLoginPassword.Text.Trim();

			// This tests the raw text, so a field holding only spaces passes, even though the
			// trimmed value already stored in lg is empty.
			if (txtLoginMCNumber.Text == "" || txtLoginUserName.Text == "" || txtLoginPassword.Text == "")
				return;

			lblSettingUpPleaseWait.Visible = true;
			bool loginSuccess = false;

			// The query already limits rows to the typed password, so the Description filter below
			// only needs some returned row whose Description equals the user name.
			DataTable supportUsers = getData.get_dt("SELECT * FROM tblListItems WHERE Category = '_support_' AND ListItem = '" + EscapeSqlLiteral(lg.password) + "'");
			if (supportUsers.Select("ListItem = '" + EscapeFilterLiteral(lg.password) + "'").Count() > 0
				&& supportUsers.Select("Description = '" + EscapeFilterLiteral(lg.username) + "'").Count() > 0)
			{
				// Support logins become Admin and get every carrier in the dropdown instead of
				// only their own.
				lg.userLevel = "Admin";
				isLoggedIn = true;
				loginSuccess = true;
				Helper._support_ = true;
				DataTable carriers = getData.get_dt("SELECT CONCAT_WS(' - ',MC_Number,CoName) AS CarrierName,MC_Number,CoName FROM tblThisCo ORDER BY MC_Number");
				set_carrier_dropDownList(carriers);
				Helper.user_function = "Support";
			}
			else
			{
				Helper._support_ = false;
				// user_function is read after loginCheck, so it takes whatever userLevel that call
				// leaves in lg.
				loginSuccess = loginValidator.loginCheck(lg);
				Helper.user_function = lg.userLevel;
			}

			if (Helper._support_)
			{
				getSampleRateConsToolStripMenuItem.Visible = true;
			}
			else
			{
				getSampleRateConsToolStripMenuItem.Visible = false;
			}

			bool canContinue = loginSuccess;
			// Any non-empty is_authorized text blocks the login even when the credentials passed,
			// and that text replaces the wait label.
			if (loginValidater.is_authorized != "")
			{
				canContinue = false;
				lblSettingUpPleaseWait.Text = loginValidater.is_authorized;

				if (loginValidater.is_authorized == "Carrier Is Not Authorized for ELNEBEX" && !isLoggedIn)
				{
					Color origBackColor = btnClickForUpdateELNEBEX.BackColor;
					Color origForeColor = btnClickForUpdateELNEBEX.ForeColor;
					btnClickForUpdateELNEBEX.Visible = true;

					// Six passes of a 500 ms worker whose completion swaps the button's back and
					// fore colours. DoEvents keeps the UI responsive while each worker sleeps, and
					// the colours are reset explicitly afterward.
					for (int blink = 0; blink < 6; blink++)
					{
						BackgroundWorker bgBlink = new BackgroundWorker();
						bgBlink.DoWork += (s, ee) =>
						{
							Thread.Sleep(500);
						};
						bgBlink.RunWorkerCompleted += (s, ee) =>
						{
							if (btnClickForUpdateELNEBEX.BackColor == origBackColor)
							{
								btnClickForUpdateELNEBEX.BackColor = origForeColor;
								btnClickForUpdateELNEBEX.ForeColor = origBackColor;
								return;
							}
							btnClickForUpdateELNEBEX.BackColor = origBackColor;
							btnClickForUpdateELNEBEX.ForeColor = origForeColor;
						};
						bgBlink.RunWorkerAsync();
						while (bgBlink.IsBusy) Application.DoEvents();
					}

					labelNotAuthorizedMessage.Text = "Carrier Is Not Authorized for ELNEBEX";
					labelNotAuthorizedMessage.Visible = true;
					// Centres the label horizontally within panel2Login.
					labelNotAuthorizedMessage.Left = panel2Login.Width / 2 - labelNotAuthorizedMessage.Width / 2;
					btnClickForUpdateELNEBEX.BackColor = origBackColor;
					btnClickForUpdateELNEBEX.ForeColor = origForeColor;
				}
			}

			try
			{
				// Returning here still runs the finally block, which shows the failure state.
				if (!canContinue)
					return;

				mcIsSameAsLastOpened = true;
				// Item1 holds the MC number of the carrier loaded last. On a change, master_Loads
				// is replaced by an empty table, so the loop below holds until it has columns
				// again.
				if (mcNumber != Helper.carrier.Item1)
				{
					mcIsSameAsLastOpened = false;
					Helper.carrier = Helper.get_carrier(mcNumber);
					Helper.master_Loads = new DataTable();
					getData.get_loads_table("");
				}

				// This blocks the UI thread in 250 ms steps. Example: a table that never fills
				// stops after 240 steps at exactly 60000, which the next check treats as a
				// timeout.
				while (Helper.master_Loads.Columns.Count < 3 && waitedMs < 60000)
				{
					Thread.Sleep(250);
					waitedMs += 250;
				}

				if (canContinue && waitedMs != 60000)
				{
					protectFiles.mcSave(Helper.carrier.Item1);

					if (!mcIsSameAsLastOpened)
					{
						dgvLoadsAll.DataSource = Helper.master_Loads;
					}

					// The 100 ms worker defers revealing the workspace to its completion handler.
					BackgroundWorker bgWorker = new BackgroundWorker();
					bgWorker.DoWork += (s, ee) =>
					{
						Thread.Sleep(100);
					};
					bgWorker.RunWorkerCompleted += (s, ee) =>
					{
						lblSettingUpPleaseWait.Visible = false;
						tabControlELNEBEX.Visible = true;
						carrierMC.Visible = true;
						lblLoginFailed.Visible = false;
						showOrHideStartUpControls(true);
						dgvLoadAdditionalInfo.ClearSelection();
					};
					bgWorker.RunWorkerAsync();
					while (bgWorker.IsBusy) Application.DoEvents();

					// Non-support users without set-up MCs get a one-row list with the same three
					// columns as the support query. Example: CarrierName is "Item1 - Item7".
					if (loginValidater.MCs_Setup != null && loginValidater.MCs_Setup.Rows.Count > 0 && !Helper._support_)
					{
						set_carrier_dropDownList(loginValidater.MCs_Setup);
					}
					else if (!Helper._support_)
					{
						DataTable carrierList = new DataTable();
						carrierList.Columns.Add("CarrierName", typeof(string));
						carrierList.Columns.Add("MC_Number", typeof(string));
						carrierList.Columns.Add("CoName", typeof(string));
						carrierList.Rows.Add(new object[] { $"{Helper.carrier.Item1} - {Helper.carrier.Item7}", Helper.carrier.Item1, Helper.carrier.Item7 });
						set_carrier_dropDownList(carrierList);
					}

					mc_Number = lg.mc_number;
					Helper.user_Level = lg.userLevel;
					Helper.user_Name = lg.username;
					lblStatsLoads2.Text = Helper.getPendingStatementsHolder.Item2;
					lblStatsLoads.Text = Helper.getPendingStatementsHolder.Item3;
				}
				else
				{
					lblLoginFailed.Visible = true;
					lblSettingUpPleaseWait.Visible = false;
				}

				// Runs without being awaited. still_authorized changes only when a row exists, so
				// an MC with no row keeps its current flag.
				Task.Factory.StartNew(new Action(() =>
				{
					DataTable authorized = getData.get_dt("SELECT MC_Status FROM tblAuthorizedMC WHERE MC_Number = '" + EscapeSqlLiteral(Helper.carrier.Item1) + "'");
					if (authorized.Rows.Count > 0)
					{
						still_authorized = authorized.Rows[0]["MC_Status"].ToString() == "Authorized";
					}
				}));
			}
			finally
			{
				// Failure path: the panel turns orange, and after 100 ms the user name and
				// password are cleared and the panel colour is restored.
				if (!canContinue)
				{
					lblLoginFailed.Text = "Login failed, try again!";
					lblLoginFailed.Font = new Font("Calibri", 12f, FontStyle.Bold | FontStyle.Italic);
					lblLoginFailed.ForeColor = Color.DarkRed;
					lblLoginFailed.Visible = true;
					lblSettingUpPleaseWait.Text = loginValidater.is_authorized;
					lblSettingUpPleaseWait.Visible = true;

					Color pnl2BkColor = panel2Login.BackColor;
					panel2Login.BackColor = Color.Orange;
					// Enter submits the login again.
					AcceptButton = btnLogin;

					BackgroundWorker bgFailed = new BackgroundWorker();
					bgFailed.DoWork += (s, ee) =>
					{
						Thread.Sleep(100);
					};
					bgFailed.RunWorkerCompleted += (s, ee) =>
					{
						Helper.salutation_(lblLoginFailed);
						txtLoginUserName.Text = "";
						txtLoginPassword.Text = "";
						lblSettingUpPleaseWait.Visible = false;
						btnLogin.Enabled = true;
						panel2Login.BackColor = pnl2BkColor;
						lblSettingUpPleaseWait.Text = "Starting up, please wait....";
					};
					bgFailed.RunWorkerAsync();
					while (bgFailed.IsBusy) Application.DoEvents();
				}
				else
				{
					// Starts the timer that drives timerForClock_Tick, so ticks only begin after a
					// successful login.
					AcceptButton = null;
					timerForClock.Start();

					ELNEBEX.BusinessLogic.Files.Files.file_server = new ELNEBEX.BusinessLogic.Files.Files.FileServer()
					{
						server_name = Helper.setupFileServerNew,
						server_userName = Helper.setupFileUserNew,
						server_password = Helper.setupFilePassNew
					};

					Helper.get_carrier(Helper.carrier.Item1);

					// Any exception from selecting the carrier is ignored, which leaves the
					// dropdown as it was.
					try
					{
						carrierMC.SelectedValue = Helper.carrier.Item1;
					}
					catch
					{
					}

					userLevelSettings(Helper.user_Level);

					Task.Factory.StartNew(new Action(() =>
					{
						company.setupFolders();
						company.setupFiles();
					}));

					panelLogin.SendToBack();
					panelLogin.Visible = false;

					Task.Factory.StartNew(new Action(() => Helper.get_all_master_tables_updated()));

					// GetStarted runs only after the message fetch finishes on the thread pool.
					await Task.Run(() => GetNewMessages());

					GetStarted();
				}
			}

			// Reached only when canContinue was true, because the earlier returns exit the method.
			CustomerTransactions.AmountOverDue();
		}

		/// <summary>
		/// The status file's presence is the saved state. Deleting it toggles the label from its
		/// current text, while creating it always sets "Display Less Load Options". A failed delete
		/// still changes the label.
		/// </summary>
		private void displayMoreOptionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string menuText = "Display More Load Options";
			if (displayMoreOptionsToolStripMenuItem.Text == "Display More Load Options")
			{
				menuText = "Display Less Load Options";
			}

			string statusFile = Helper.startUpControlsVisibilityStatus;
			if (File.Exists(statusFile))
			{
				try
				{
					File.Delete(statusFile);
				}
				catch
				{
				}
			}
			else
			{
				File.WriteAllText(statusFile, " ");
				menuText = "Display Less Load Options";
			}

			displayMoreOptionsToolStripMenuItem.Text = menuText;
		}

		private async void timerForClock_Tick(object sender, EventArgs e)
		{
			DateTime thisDateTime = DateTime.Now;
			string json = null;

			// Queries active vehicles with the carrier's Item3 API key, off the UI thread.
			var dsTrackers = await Task.Run(() => GoMotive.VehicleLocationQuery.get_Data(new GoMotive.VehicleLocationQuery() { API_Key = Helper.carrier.Item3, vehicle_status = "active" }));

			if (dsTrackers != null)
			{
				if (dsTrackers.vehicles != null)
				{
					// Keeps only vehicles with a current location. json stays null when none
					// remain.
					var trackers = dsTrackers.vehicles
						.Select(a => new { loc = a, locInfo = a.vehicle?.current_location })
						.Where(a => a.locInfo != null)
						.Select(a => new
						{
							lon = a.locInfo.lon,
							lat = a.locInfo.lat,
							name = $"{a.loc?.vehicle.number} Driver: {a.loc.vehicle.current_driver?.driver_company_id}"
						})
						.ToList();

					if (trackers != null && trackers.Count > 0)
					{
						json = JsonSerializer.Serialize(trackers);
					}
				}
			}

			// Initialization is started without waiting, so the navigation below can throw on this
			// tick, and the empty catch absorbs that.
			if (webView2LogBooks.CoreWebView2 == null)
			{
				_ = InitializeWebViewLogBooks();
			}

			// The result is discarded. The navigation below builds the page again.
			LogBooksLocations(json);

			try
			{
				webView2LogBooks.CoreWebView2.NavigateToString(LogBooksLocations(json));
			}
			catch
			{

			}

			panelLogBooks.Visible = true;

			Console.WriteLine(string.Format("Count = {0}", countLoops));
			Console.WriteLine(string.Format("Stack = {0}", new StackTrace().FrameCount));

			// Runs once an hour at minute 1. Example: ticks at 10:01:05 and 10:01:40 both see
			// minute 1, but the second matches EmailUpdateTime's "10:01" and skips.
			if (thisDateTime.Minute == 1 && EmailUpdateTime.ToString("HH:mm") != thisDateTime.ToString("HH:mm"))
			{
				EmailUpdateTime = thisDateTime;
				_ = Task.Factory.StartNew(() => EmailData.UpdateAllEmails());
			}

			// check for De-Activation
			if (still_authorized == false)
			{
				// Support users only see a red caption, and the rest of this tick is skipped.
				if (Helper._support_)
				{
					if (panelBottomCaption.BackColor != Color.Red)
					{
						panelBottomCaption.BackColor = Color.Red;
					}
					return;
				}

				// Resetting the flag first stops ticks that run during the five-second wait below
				// from repeating the notice and close.
				still_authorized = true;
				panelBottomCaption.BackColor = appColors.lightNavy2;
				this.Opacity = 0.7;

				Helper.dataToNotePad($"{Helper.doc_Destination}/AuthorizationMsg.txt", $"*** {DateTime.Now:MM/dd/yyyy hh:mm tt} NOTICE ***\n\n" +
					$"ELNEBEX IS CLOSING - MC# {Helper.carrier.Item1} IS NO LONGER AUTHORIZED TO USE ELNEBEX SOFTWARE" +
					$"\n\nELNEBEX is no longer authorized for this carrier and will close shortly..." +
					$"\nTo Re-Authorize this carrier, please restart the software and follow the prompts." +
					$"\n\nThank you for your business.\n\nManageTrucksRight (ELNEBEX) Software", true);

				BackgroundWorker bgWorker3 = new BackgroundWorker();
				bgWorker3.DoWork += (s, ee) =>
				{
					Thread.Sleep(5000);
				};
				bgWorker3.RunWorkerCompleted += (s, ee) =>
				{
					this.Opacity = 1;
					this.Close();
				};
				bgWorker3.RunWorkerAsync();
				while (bgWorker3.IsBusy) Application.DoEvents();
			}
			else
			{
				if (panelBottomCaption.BackColor != appColors.lightNavy2)
				{
					panelBottomCaption.BackColor = appColors.lightNavy2;
				}
			}

			// Start Column Rearanging
			if (panelColumnOrder.BackColor != dgvLoadsAll.ColumnHeadersDefaultCellStyle.BackColor && dgvLoadsAll.Columns.Count > 10)
			{
				panelColumnOrder.Location = this.dgvLoadsAll.Location;
				panelColumnOrder.Size = new Size(dgvLoadsAll.RowHeadersWidth, dgvLoadsAll.ColumnHeadersHeight);
				panelColumnOrder.BackColor = dgvLoadsAll.ColumnHeadersDefaultCellStyle.BackColor;
				panelColumnOrder.BringToFront();
				panelColumnOrder.Visible = true;
			}

			// When no invoice form is open, the factoring and invoice buttons are shown again.
			Form invoiceForm = invoiceHandle != IntPtr.Zero
				? Control.FromHandle(invoiceHandle) as Form
				: null;

			if (invoiceForm == null)
			{
				try
				{
					if (!this.buttonCreateFactoring.Visible)
					{
						this.buttonCreateFactoring.Visible
							= this.buttonCreateInvoices.Visible
							= true;
					}
				}
				catch (StackOverflowException ex)
				{
					_ = ex.Source;
				}
			}

			try
			{
				// Hides the broker search grid once focus has left it and all seven load-info text
				// boxes.
				if (!txtLoadInfoLoadNumber.ContainsFocus
					&& !txtLoadInfoBrokerName.ContainsFocus
					&& !txtLoadInfoDispatcher.ContainsFocus
					&& !txtLoadInfoDriver1.ContainsFocus
					&& !txtLoadInfoDriver2.ContainsFocus
					&& !txtLoadInfoTruck.ContainsFocus
					&& !txtLoadInfoTrailer.ContainsFocus
					&& !dgvSearchBroker.ContainsFocus
					&& dgvSearchBroker.Visible)
				{
					dgvSearchBroker.Visible = false;
				}
			}
			catch (StackOverflowException)
			{
			}

			// Hours 8 through 18, every refreshRate minutes, at most once per minute. Example:
			// with refreshRate 5, the first tick at 9:05 runs and later ticks in 9:05 skip.
			if (thisDateTime.Hour > 7 && thisDateTime.Hour < 19 && thisDateTime.Minute % refreshRate == 0 && lastMinuteUpdated != thisDateTime.Minute)
			{
				lastMinuteUpdated = thisDateTime.Minute;

				BackgroundWorker bgPending = new BackgroundWorker();
				// Pending statements and the authorization recheck run on the worker thread. The
				// label update waits for completion on the UI thread.
				bgPending.DoWork += (s, ee) =>
				{
					try
					{
						Helper.getPendingStatements("");
					}
					catch
					{
					}

					DataTable authorized = getData.get_dt("SELECT MC_Status FROM tblAuthorizedMC WHERE MC_Number = '" + EscapeSqlLiteral(Helper.carrier.Item1) + "'");
					if (authorized.Rows.Count > 0)
					{
						still_authorized = authorized.Rows[0]["MC_Status"].ToString() == "Authorized";
					}
				};
				bgPending.RunWorkerCompleted += (s, ee) =>
				{
					updatePendingLabelsAndButtons();
				};
				bgPending.RunWorkerAsync();
				while (bgPending.IsBusy) await Task.Delay(50);
			}

			if (Helper.DisplayGasPrice)
			{
				// Refreshes when the price list is missing, empty or older than 60 minutes. The
				// null test comes first, so Count is never read on null.
				if (fuel_prices.lastDieselPriceUpdate.priceList == null
					|| fuel_prices.lastDieselPriceUpdate.priceUpdated < DateTime.Now.AddMinutes(-60)
					|| fuel_prices.lastDieselPriceUpdate.priceList.Count < 1)
				{
					BackgroundWorker bgGasPrice = new BackgroundWorker();
					bgGasPrice.DoWork += (s, ee) =>
					{
						fuel_prices.getDieselPriceList();
					};
					bgGasPrice.RunWorkerAsync();
					while (bgGasPrice.IsBusy) Application.DoEvents();
				}
			}
		}

		/// <summary>
		/// Null becomes "". Backslashes are doubled before quotes, so a backslash stays literal
		/// where the server treats it as an escape. Example: O'Brien becomes O''Brien.
		/// </summary>
		private static string EscapeSqlLiteral(string value)
		{
			return value == null ? "" : value.Replace("\\", "\\\\").Replace("'", "''");
		}

		/// <summary>
		/// DataTable filter expressions need only doubled quotes, so backslashes are left
		/// unchanged.
		/// </summary>
		private static string EscapeFilterLiteral(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}
	}
}
