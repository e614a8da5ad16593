/*
 * UI tests that drive the running program through the shared ProgramFixture. Each fact seeds rows
 * with ProgramFixture.Sql, works the forms through app.Click, app.OnUi and app.Press, and checks
 * both the screens and the database. Every class in the "program" collection shares one fixture,
 * so xUnit runs them one at a time. A test that leaves the program in an odd state (a refused
 * login, an open pay form, a pending close) puts it back in a finally block, mostly by logging in
 * again with app.LogIn. StartLogin and EnterRegistrationCode carry the login and registration
 * flow, PayByCard and ClosePayForm the card payment, and Opener replaces the desktop opener on
 * PATH for the Support test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.income;
using ELNEBEX.UI;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>Registering this computer, re-authorizing, closing, paying, About, the Support menu and the calculator.</summary>
    [Collection("program")]
    public class SessionTests
    {
        /// <summary>
        /// The fixture shared by every test class in the "program" collection; xUnit builds it once
        /// and passes the same instance to each constructor.
        /// </summary>
        readonly ProgramFixture app;
        public SessionTests(ProgramFixture app) { this.app = app; }

        /// <summary>Fills the login screen (Change User first when someone is logged in) and presses Login without waiting for it.</summary>
        void StartLogin(string mc, string user, bool closeOthers = true)
        {
            // Other windows are closed first so the main form's login controls can be reached; the
            // lapsed-carrier test passes false to keep its pay form open across a second login.
            if (closeOthers) app.CloseForms();
            // While a user is logged in the login panel is hidden, and Change User is the way back
            // to it.
            if (app.OnUi(() => !app.Field<Panel>("panelLogin").Visible)) app.Click(app.Main, "changeUserToolStripMenuItem");
            // Waits up to 30 seconds, but the result is ignored here, so a panel that never shows
            // is caught by the caller's own assertions.
            ProgramFixture.Until(() => app.OnUi(() => app.Field<Panel>("panelLogin").Visible), 30);
            // All four fields and the terms box are set in one UI-thread call, then Login is
            // pressed as a user would.
            app.OnUi(() =>
            {
                app.Field<TextBox>("txtLoginMCNumber").Text = mc;
                app.Field<TextBox>("txtLoginUserName").Text = user;
                app.Field<TextBox>("txtLoginPassword").Text = ProgramFixture.Password;
                app.Field<CheckBox>("checkBoxTermsOfUsePolicies").Checked = true;
                return 0;
            });
            // Returns at once, so callers poll with ProgramFixture.Until for the outcome or for a
            // prompt such as the registration code.
            app.Click(app.Main, "btnLogin");
        }

        /// <summary>Types the code into the registration prompt and presses OK; tells the prompt's header.</summary>
        string EnterRegistrationCode(string code)
        {
            // Finds the registration prompt that the pending login opened.
            var prompt = app.Window<frmInputCommands>();
            return app.OnUi(() =>
            {
                // The header is read while the prompt is still showing, before OK is pressed in
                // the same UI call.
                string header = app.Field<TextBox>(prompt, "textBox1").Text;
                app.Field<TextBox>(prompt, "textBox3").Text = code;
                app.Field<Button>(prompt, "btnOK").PerformClick();
                return header;
            });
        }

        [Fact]
        public void A_computer_new_to_the_carrier_is_registered_with_its_code_and_a_wrong_code_is_refused()
        {
            // The MC number that keys every row this test seeds and checks.
            const string mc = "727102";
            // the carrier's rows as ProgramFixture.Carrier makes them, but this computer is not registered for it
            var v = new[] { ("@mc", (object)mc), ("@pw", ProgramFixture.Password) };
            // The carrier's registration code; the second login below gives it in lower case and
            // is still accepted.
            ProgramFixture.Sql("INSERT INTO tblRegCodes (MC, RegCode, AccountNumber, BillingAccountNumber, BillingEmail) VALUES (@mc, 'T1RG-7271-02AB-CDEF-2222', 'A-727102', '', 'billing@example.test')", v);
            ProgramFixture.Sql("INSERT INTO tblThisCo (MC_Number, CoName, CoAddress, CoCity, CoState, CoZip, CoTelephone, CoEmail, CoDOT, CoContactName, CoFactorRate, InvoiceNickName) VALUES (@mc, 'New Desk Freight', '1 Elm St', 'Tulsa', 'OK', '74103', '918-555-0102', 'desk@example.test', '3727102', 'Ray Desk', 3, 'ND')", v);
            ProgramFixture.Sql("INSERT INTO tblAuthorizedMC (MC_Number, MC_CompanyName, MC_Status) VALUES (@mc, 'New Desk Freight', 'Authorized')", v);
            ProgramFixture.Sql("INSERT INTO tblPwaosrsd (MC, UserName, Password, UserLevel) VALUES (@mc, 'desk1', @pw, 'Admin')", v);
            // Captured up front because a refused code clears this box, one of the signs checked
            // below.
            var password = app.Field<TextBox>("txtLoginPassword");

            StartLogin(mc, "desk1");
            // A code that matches no row; the header returned shows the prompt was the one for an
            // MC new to this computer.
            Assert.Equal("New MC For This Computer", EnterRegistrationCode("AAAA-BBBB-CCCC-DDDD-EEEE"));
            // A refusal shows as a cleared password and the login-failed label, with the login
            // panel still up and no tblComputers row written.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => password.Text == "" && app.Field<Label>("lblLoginFailed").Visible), 30), "a wrong code was not refused");
            Assert.True(app.OnUi(() => app.Field<Panel>("panelLogin").Visible));
            Assert.Equal(0, ProgramFixture.Rows("SELECT 1 FROM tblComputers WHERE MC_Number = @mc", v).Rows.Count);

            StartLogin(mc, "desk1");
            // The same code in lower case: the program accepts it, so its comparison ignores
            // letter case.
            EnterRegistrationCode("t1rg-7271-02ab-cdef-2222");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => !app.Field<Panel>("panelLogin").Visible), 60), "the carrier's code did not log in");
            // Single() also proves one registration row for the carrier, not one per attempt.
            var pc = ProgramFixture.Rows("SELECT * FROM tblComputers WHERE MC_Number = @mc", v).Rows.Cast<DataRow>().Single();
            Assert.Equal(Environment.MachineName, pc["ComputerName"]);
            Assert.Equal(Environment.UserName, pc["ComputerUserName"]);
            Assert.Equal(Environment.Version.ToString(), pc["ComputerVersion"]);
            // Only the end of submittingIP is checked: a fixed suffix followed by the logged-in
            // user name.
            Assert.EndsWith("by ELNEBEX User: desk1", pc["submittingIP"].ToString());
            // The carrier loaded for the session is the new one; the tuple's Item7 equals the
            // CoName seeded in tblThisCo.
            Assert.Equal("New Desk Freight", Helper.carrier.Item7);
        }

        /// <summary>Fills the card on the pay form, pays and confirms; the billing stand-in declines. Tells the form's status.</summary>
        string PayByCard(Form pay)
        {
            // Nine card and billing boxes are filled in one UI-thread call through their common
            // Control.Text.
            app.OnUi(() =>
            {
                foreach (var (box, text) in new[] { ("mtxtANetCardNumber", "4111111111111111"), ("mtxtANetCardExpiryDate", "12/30"), ("mtxtANetCardCVV", "123"),
                    ("txtANetFirstName", "Pat"), ("txtANetLastName", "Owner"), ("txtANetAddress", "100 Main St"), ("txtANetCity", "Dallas"), ("txtANetState", "TX"), ("txtANetZip", "75201") })
                    app.Field<Control>(pay, box).Text = text;
                return 0;
            });
            // The click waits up to 10 seconds for Pay Now to become enabled once the boxes are
            // filled.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<Button>(pay, "btnPayNow").Enabled), 10));
            app.Click(pay, "btnPayNow");
            // The first Press answers the charge confirmation with Yes and returns its text; the
            // second closes the card-error notice that follows the decline.
            Assert.Contains("Confirm you're charging this card", app.Press("Yes"));
            Assert.Contains("CARD ERROR REPORTING", app.Press("OK"));
            // The confirmation label carries the outcome, which callers check for Declined and
            // Failed Transaction.
            return app.OnUi(() => app.Field<Label>(pay, "lblPayNowConfirmationNumber").Text);
        }

        /// <summary>
        /// Closes the pay form and clears the balance it read, at once: a positive balance left in the program would open
        /// the overdue-payment notice for whoever logs in next.
        /// </summary>
        void ClosePayForm(Form pay) => app.OnUi(() => { CustomerTransactions.CurrentBalance = 0; pay.Close(); return 0; });

        [Fact]
        public void A_lapsed_carrier_is_charged_the_re_authorizing_fee_and_stays_refused_when_the_card_is_declined()
        {
            const string mc = "727103";
            ProgramFixture.Carrier(mc, "Lapsed Haul Co", "lapsed1", "Admin");
            // Suspending the carrier's authorization makes the login end on the not-authorized
            // message instead of the main screen.
            ProgramFixture.Sql("UPDATE tblAuthorizedMC SET MC_Status = 'Suspended' WHERE MC_Number = @mc", ("@mc", mc));
            // Captured once and reused by both logins and by the cleanup in finally.
            var refused = app.Field<Label>("labelNotAuthorizedMessage");
            StartLogin(mc, "lapsed1");
            // as after a fresh start: no session's watchdog runs (it closes the program for a carrier that is not authorized)
            app.OnUi(() => { app.Field<System.Windows.Forms.Timer>("timerForClock").Stop(); return 0; });
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => refused.Visible), 60));

            // an MC that is not set up is refused before the fee
            app.OnUi(() => app.Field<TextBox>("txtLoginMCNumber").Text = "727199");
            // With an MC that has no rows, the update button only shows a message: no fee panel
            // and no fee row follow.
            app.Click(app.Main, "btnClickForUpdateELNEBEX");
            Assert.Contains("VALID MC NUMBER IS REQUIRED", app.Press("OK"));
            Assert.False(app.OnUi(() => app.Field<Panel>("panelReAuthorizeMC").Visible), "the fee is offered to an MC that is not set up");
            Assert.Equal(0, ProgramFixture.Rows("SELECT 1 FROM tblCustomerTransactions WHERE MC_Number = '727199'").Rows.Count);
            app.OnUi(() => app.Field<TextBox>("txtLoginMCNumber").Text = mc);
            app.Click(app.Main, "btnClickForUpdateELNEBEX");
            // Back on the real MC, the re-authorizing panel opens and quotes the fee.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<Panel>("panelReAuthorizeMC").Visible), 30));
            Assert.Contains("$ 50.00 fee", app.OnUi(() => app.Field<Label>("labelReAuthorizeMessage").Text));
            // The second button books the fee and opens the pay form checked below.
            app.Click(app.Main, "btnClickForUpdateELNEBEX2");
            var pay = app.Window<frmPayELNEBEX>();
            try
            {
                // Single() proves one fee row: 50 charged on a zero balance leaves a running
                // balance of 50, and the pay form is prefilled with that amount.
                var fee = ProgramFixture.Rows("SELECT Amount, RunningBalance, Reference, ChartOfAccount FROM tblCustomerTransactions WHERE MC_Number = @mc", ("@mc", mc)).Rows.Cast<DataRow>().Single();
                Assert.Equal(50m, fee["Amount"]);
                Assert.Equal(50m, fee["RunningBalance"]);
                Assert.Equal("Re-Authorizing Fee", fee["Reference"]);
                Assert.Equal("1001 - Fee Charged", fee["ChartOfAccount"]);
                Assert.Equal("50.00", app.OnUi(() => app.Field<TextBox>(pay, "txtANetAmount").Text));

                // A declined card adds no payment row and no paid subscription, so the ledger
                // still holds only the fee.
                Assert.Contains("Declined", PayByCard(pay));
                Assert.Equal(1, ProgramFixture.Rows("SELECT 1 FROM tblCustomerTransactions WHERE MC_Number = @mc", ("@mc", mc)).Rows.Count);
                Assert.Equal(0, ProgramFixture.Rows("SELECT 1 FROM tblSubscriptionsPaid WHERE MC_Number = @mc", ("@mc", mc)).Rows.Count);

                // A second login with the pay form still open shows the carrier still refused and
                // its status left Suspended.
                StartLogin(mc, "lapsed1", closeOthers: false); // the pay form stays open
                Assert.True(ProgramFixture.Until(() => app.OnUi(() => refused.Visible), 60), "the carrier was let in after a declined card");
                Assert.Equal("Suspended", ProgramFixture.Rows("SELECT MC_Status FROM tblAuthorizedMC WHERE MC_Number = @mc", ("@mc", mc)).Rows[0][0]);
            }
            finally
            {
                // Cleanup restores a usable program for the next test: pay form closed with the
                // balance cleared, refusal label and update button hidden, then a normal login.
                ClosePayForm(pay);
                app.OnUi(() => { refused.Visible = false; app.Field<Button>("btnClickForUpdateELNEBEX").Visible = false; return 0; });
                app.LogIn();
            }
        }

        [Fact]
        public void A_declined_card_payment_of_an_overdue_balance_records_nothing_as_paid()
        {
            const string mc = "727158";
            ProgramFixture.Carrier(mc, "Overdue Lines", ProgramFixture.User, "Admin");
            // this month's fee of 85.00 on 50.00 left unpaid: the balance is overdue on any day of the month
            ProgramFixture.Sql("INSERT INTO tblCustomerTransactions (Date, Reference, Description, Amount, RunningBalance, MC_Number, Account_Number, ChartOfAccount) VALUES (CURDATE(), 'Monthly Fee', 'Software Usage', 85, 135, @mc, 'A-727158', '1001 - Fee Charged')", ("@mc", mc));
            // Logging in as this carrier opens the pay form by itself because of the overdue
            // balance; the next line waits for it.
            app.LogIn(mc);

            var pay = app.Window<frmPayELNEBEX>();
            try
            {
                // The overdue notice is spread over several controls in panel1, so their texts are
                // joined before the check.
                Assert.Contains("payment is overdue", app.OnUi(() => string.Join(" ", app.Field<Panel>(pay, "panel1").Controls.Cast<Control>().Select(c => c.Text))));
                app.Click(pay, "buttonClickToPay");
                // The amount offered is the running balance of 135.00, not the 85.00 fee alone.
                Assert.Equal("135.00", app.OnUi(() => app.Field<TextBox>(pay, "txtANetAmount").Text));

                string status = PayByCard(pay);
                Assert.Contains("Failed Transaction", status);
                Assert.Contains("Declined", status);
                Assert.Equal(0, ProgramFixture.Rows("SELECT 1 FROM tblSubscriptionsPaid WHERE MC_Number = @mc", ("@mc", mc)).Rows.Count);
                // The ledger holds just the one fee row seeded above; the declined card wrote no
                // payment entry.
                Assert.Equal(new[] { "1001 - Fee Charged" }, ProgramFixture.Rows("SELECT ChartOfAccount FROM tblCustomerTransactions WHERE MC_Number = @mc", ("@mc", mc)).Rows.Cast<DataRow>().Select(r => r[0]));
                // The amount due is left as it was, ready for another try.
                Assert.Equal("135.00", app.OnUi(() => app.Field<TextBox>(pay, "txtANetAmount").Text));
            }
            finally
            {
                ClosePayForm(pay);
                app.LogIn();
            }
        }

        [Fact]
        public void Closing_asks_first_Cancel_keeps_the_program_open_and_OK_closes_its_window()
        {
            app.LogIn();
            app.Click(app.Main, "buttonClose");
            // Cancel answers the closing prompt; Press returns the prompt's text so its message
            // can be checked.
            Assert.Contains("Confirm that you are closing", app.Press("Cancel"));
            Thread.Sleep(2000); // the close flag is read each second: no second prompt
            Assert.True(app.OnUi(() => app.Main.Visible), "the program closed");
            // Also proves no closing prompt is left visible after the wait.
            Assert.Null(app.OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Controls.OfType<Label>().Any(l => l.Text.StartsWith("Confirm that you are closing")))));

            // OK closes the main window; this test cancels that closing so that the program shared by the tests runs on
            var closings = new List<CloseReason>();
            // Records each close reason and cancels the close, so OK can be proved to close the
            // window while the shared main window stays up.
            FormClosingEventHandler keepOpen = (s, e) => { closings.Add(e.CloseReason); e.Cancel = true; };
            app.OnUi(() => { app.Main.FormClosing += keepOpen; return 0; });
            try
            {
                app.Click(app.Main, "buttonClose");
                Assert.Contains("Confirm that you are closing", app.Press("OK"));
                // One closing attempt within 10 seconds counts as OK closing the window.
                Assert.True(ProgramFixture.Until(() => closings.Count == 1, 10), "OK did not close the window");
            }
            finally
            {
                // Removed even when an assertion fails, so later tests can close the main window
                // normally.
                app.OnUi(() => { app.Main.FormClosing -= keepOpen; return 0; });
                app.Press("Cancel", 5); // the cancelled closing raised the close flag again
            }
        }

        [Fact]
        public void About_tells_the_user_this_machine_and_its_addresses()
        {
            app.LogIn();
            app.Click(app.Main, "aboutToolStripMenuItem");
            var box = app.Window<frmMyMessageBox>();
            // Title and message are read together before OK closes the box; the title comes first
            // so StartsWith can check it.
            string said = app.OnUi(() => box.Text + "\n" + app.Field<TextBox>(box, "txtMessage").Text);
            app.Press("OK");
            Assert.StartsWith("System Info", said);
            // The trailing newline keeps a longer user name that begins with the same text from
            // matching.
            Assert.Contains("User:  " + ProgramFixture.User + "\n", said);
            Assert.Contains("User Level:  Admin", said);
            Assert.Contains("Machine Name:  " + Environment.MachineName, said);
            Assert.Contains("Machine UserName:  " + Environment.UserName, said);
            Assert.Contains("IP Address:  127.0.0.1", said); // the address the ifconfig.me stand-in sees this machine call from
        }

        [Fact]
        public void Support_hands_the_download_address_to_the_opener_and_mails_the_scan_app_link()
        {
            app.LogIn();
            // While the Opener lives, anything the program hands to the desktop opener is written
            // to its file instead of being opened.
            using (var opener = new Opener())
            {
                app.Click(app.Main, "getTeamviewerToolStripMenuItem");
                Assert.Contains("Confirm that you are downloading Teamviewer?", app.Press("OK"));
                app.Click(app.Main, "getAdobeAcrobatReaderToolStripMenuItem");
                // This download is cancelled, so nothing of it may reach the opener.
                Assert.Contains("Confirm that you are downloading Adobe Reader?", app.Press("Cancel"));
                // An empty UI-thread call returns only after the menu handlers queued before it
                // have run.
                app.OnUi(() => 0);
                Assert.True(ProgramFixture.Until(() => opener.Opened.Length > 0, 10), "nothing was handed to the opener");
                // Exactly one address, in this order, proves the cancelled download was not handed
                // over.
                Assert.Equal(new[] { "https://download.teamviewer.com/full" }, opener.Opened);
            }

            // This item opens a mail form rather than the opener, so it runs after PATH is
            // restored.
            app.Click(app.Main, "getAdobeScanMobileAppToolStripMenuItem");
            var mail = app.Window<frmEmail>();
            Assert.Equal("Adobe Scan - Mobile Document Scanner", app.OnUi(() => app.Field<Control>(mail, "rtxtSendEmailSubject").Text));
            Assert.Contains("https://adobescan.app.link/ds9bLtxaPgb", app.OnUi(() => app.Field<Control>(mail, "rtxtSendEmailMessage").Text));
            // Closes the unsent mail form so the next test starts from the main window.
            app.CloseForms();
        }

        [Fact]
        public void Calculator_adds_and_refuses_to_divide_by_zero()
        {
            app.LogIn();
            app.Click(app.Main, "calculatorToolStripMenuItem");
            var calc = app.Window<frmCalculator>();
            var keys = app.Field<TableLayoutPanel>(calc, "tableLayoutPanelKeys");
            // Each character is matched to the key button with the same text and clicked in order,
            // all in one UI call; the display is read after the last key.
            string Press(string typed) => app.OnUi(() =>
            {
                foreach (char k in typed) keys.Controls.Cast<Button>().First(b => b.Text == k.ToString()).PerformClick();
                return app.Field<TextBox>(calc, "txtDisplay").Text;
            });
            Assert.Equal("42", Press("12+30="));
            // The display still holds 42, so /0= divides 42 by zero.
            Assert.Equal("Cannot divide by zero", Press("/0="));
            // C clears the error first; then 2.5 × 3 = 7.5.
            Assert.Equal("7.5", Press("C2.5*3="));
            app.CloseForms();
        }
    }

    /// <summary>
    /// Stands in for the desktop's opener (xdg-open, which the program hands files and web addresses to on this host) while
    /// a test runs: each item handed to it is written to a file instead of being opened.
    /// </summary>
    sealed class Opener : IDisposable
    {
        /// <summary>
        /// A directory unique to this instance, named with a new GUID, so entries of another
        /// instance never mix into its file.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "opener-t1-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// PATH as it was before the constructor changes it; Dispose puts this value back.
        /// </summary>
        readonly string path = Environment.GetEnvironmentVariable("PATH");

        public Opener()
        {
            Directory.CreateDirectory(dir);
            // The script appends its first argument as one line to the opened file, so each call
            // adds one entry in call order.
            File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\nprintf '%s\\n' \"$1\" >> \"" + dir + "/opened\"\n");
            // The script has to be executable to be run from PATH; WaitForExit makes sure chmod is
            // done before PATH points to it.
            Process.Start(new ProcessStartInfo("chmod", "+x \"" + Path.Combine(dir, "xdg-open") + "\"") { UseShellExecute = false }).WaitForExit();
            // Prepending the directory makes this script win the lookup of xdg-open for any
            // process the test process starts while the Opener lives.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
        }

        /// <summary>What was handed to the opener, in order.</summary>
        public string[] Opened => File.Exists(Path.Combine(dir, "opened")) ? File.ReadAllLines(Path.Combine(dir, "opened")) : new string[0];

        public void Dispose() => Environment.SetEnvironmentVariable("PATH", path);
    }
}
