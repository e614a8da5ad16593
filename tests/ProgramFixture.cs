using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>
    /// Runs the program as Program.Main starts it, on its own UI thread, against a fresh database
    /// (truckTruck_test, from db/schema.sql), and hands the tests its main window.
    /// </summary>
    public sealed class ProgramFixture : IDisposable
    {
        public Form1 Main { get; private set; }
        /// <summary>Whether the main window showed the login screen, in front, once started.</summary>
        public bool LoginScreenAtStart { get; private set; }
        readonly Thread ui;

        public ProgramFixture()
        {
            string root = Path.GetDirectoryName(typeof(ProgramFixture).Assembly.Location);

            while (!File.Exists(Path.Combine(root, "servers.sh"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            string db = new MySqlConnectionStringBuilder(Helper.ConnectionString).Database;
            var p = Process.Start(new ProcessStartInfo("bash", $"\"{Path.Combine(root, "servers.sh")}\" --fresh-db {db}") { UseShellExecute = false });
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);

            // the program's C:/... paths are relative here: they land in a working folder of this run, outside the checkout
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "elnebex-tests-" + Process.GetCurrentProcess().Id)).FullName);
            ui = new Thread(() => typeof(Form1).Assembly.EntryPoint.Invoke(null, null)) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Main = WaitFor(() => Application.OpenForms.OfType<Form1>().FirstOrDefault(f => f.Visible && f.IsHandleCreated), 90);
            // start-up is over once Form1_Shown has drawn the sample truck locations, its last step
            Until(() => OnUi(() => Main.webView2LogBooks.Html != null), 90);
            var panelLogin = Field<Panel>("panelLogin");
            LoginScreenAtStart = OnUi(() => panelLogin.Visible && Field<Panel>("panelBaseLogin").Visible && Main.Visible
                && panelLogin.Parent.Controls.GetChildIndex(panelLogin) == 0 && Field<TextBox>("txtLoginUserName").Visible);
        }

        /// <summary>The carrier the tests log in to, and its Admin user.</summary>
        public const string MC = "700100", User = "admin1", Password = "pass-1";

        /// <summary>
        /// The rows a carrier has once it is set up and this computer registered for it (company, registration code,
        /// authorization, this computer), and a login user of the given level.
        /// </summary>
        public static void Carrier(string mc, string name, string user, string level)
        {
            var v = new[] { ("@mc", (object)mc), ("@name", name), ("@user", user), ("@pw", Password), ("@level", level),
                ("@cn", Environment.MachineName), ("@cu", Environment.UserName), ("@cv", Environment.Version.ToString()) };
            Sql("INSERT INTO tblRegCodes (MC, RegCode, AccountNumber, BillingAccountNumber, BillingEmail) SELECT @mc, CONCAT('RC', @mc, '-AAAA-BBBB-CCCC-DDDD'), CONCAT('A-', @mc), '', 'billing@example.test' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblRegCodes WHERE MC = @mc)", v);
            Sql("INSERT INTO tblThisCo (MC_Number, CoName, CoAddress, CoCity, CoState, CoZip, CoTelephone, CoEmail, CoDOT, CoContactName, CoFactorRate, InvoiceNickName) SELECT @mc, @name, '100 Main St', 'Dallas', 'TX', '75201', '214-555-0100', 'office@example.test', CONCAT('3', @mc), 'Pat Owner', 3, 'TC' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblThisCo WHERE MC_Number = @mc)", v);
            Sql("INSERT INTO tblAuthorizedMC (MC_Number, MC_CompanyName, MC_Status) SELECT @mc, @name, 'Authorized' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblAuthorizedMC WHERE MC_Number = @mc)", v);
            Sql("INSERT INTO tblComputers (ComputerName, ComputerUserName, ComputerVersion, MC_Number) SELECT @cn, @cu, @cv, @mc FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblComputers WHERE MC_Number = @mc AND ComputerName = @cn)", v);
            Sql("INSERT INTO tblPwaosrsd (MC, UserName, Password, UserLevel) SELECT @mc, @user, @pw, @level FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblPwaosrsd WHERE MC = @mc AND UserName = @user)", v);
        }

        /// <summary>
        /// Logs in through the login screen as a user would (Change User first when someone else is logged in), unless
        /// this user of this carrier is logged in already. Other windows are closed first.
        /// </summary>
        public void LogIn(string mc = MC, string user = User, string level = "Admin")
        {
            Carrier(mc, "Test Carrier " + mc, user, level);
            CloseForms();
            var panelLogin = Field<Panel>("panelLogin");
            if (OnUi(() => !panelLogin.Visible) && Helper.carrier.Item1 == mc && Helper.user_Name == user) return;
            if (OnUi(() => !panelLogin.Visible)) OnUi(() => { Field<ToolStripMenuItem>("changeUserToolStripMenuItem").PerformClick(); return 0; });
            var drivers = Helper.master_Drivers;
            OnUi(() =>
            {
                Field<TextBox>("txtLoginMCNumber").Text = mc;
                Field<TextBox>("txtLoginUserName").Text = user;
                Field<TextBox>("txtLoginPassword").Text = Password;
                Field<CheckBox>("checkBoxTermsOfUsePolicies").Checked = true;
                Main.BeginInvoke(new Action(() => Field<Button>("btnLogin").PerformClick()));
                return 0;
            });
            Assert.True(Until(() => OnUi(() => !panelLogin.Visible), 60), "the login panel stays");
            Assert.True(Until(() => Helper.master_Drivers != drivers && Helper.master_Drivers.Columns.Count > 0, 30), "master tables not loaded");
        }

        /// <summary>Starts a on the UI thread without waiting for it (handlers that open modal windows).</summary>
        public void Post(Action a) => Main.BeginInvoke(a);

        /// <summary>The first open window of this type, once it is shown and its Load is over.</summary>
        public T Window<T>(int seconds = 30) where T : Form =>
            Loaded(WaitFor(() => OnUi(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)), seconds), seconds);

        // Mono makes a window Visible before its Load runs, and a Load that pumps messages (DoEvents) would run the tests'
        // calls in the middle of it; Mono's Form sets shown_raised once Load has returned.
        static readonly FieldInfo shownRaised = typeof(Form).GetField("shown_raised", BindingFlags.Instance | BindingFlags.NonPublic);

        static T Loaded<T>(T f, int seconds) where T : Form
        {
            Assert.True(Until(() => (bool)shownRaised.GetValue(f), seconds), f.GetType().Name + " is still loading");
            return f;
        }

        /// <summary>A private field (control) of any window or object, e.g. a dialog's button.</summary>
        public T Field<T>(object owner, string name) => OnUi(() =>
        {
            for (var t = owner.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        });

        /// <summary>
        /// Runs a non-public method of owner by its name: an event handler with its sender and event arguments, as the event
        /// it is wired to runs it, or a control's own On... raiser with the event arguments.
        /// </summary>
        public static object Handler(object owner, string method, params object[] args) =>
            owner.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(owner, args);

        /// <summary>A PDF at path (its folder made), written with the program's PDF library, one page for each text.</summary>
        public static string Pdf(string path, params string[] pages)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var fs = new FileStream(path, FileMode.Create))
            {
                var doc = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);
                doc.Open();
                for (int i = 0; i < pages.Length; i++) { if (i > 0) doc.NewPage(); doc.Add(new iTextSharp.text.Paragraph(pages[i])); }
                doc.Close();
            }
            return path;
        }

        /// <summary>Clicks a button or menu item (a field of owner) without waiting for what it opens.</summary>
        public void Click(object owner, string name)
        {
            var c = Field<object>(owner, name);
            Post(() => { if (c is ToolStripItem i) i.PerformClick(); else ((Button)c).PerformClick(); });
        }

        /// <summary>The first shown window, other than the main one, whose type name or caption is given.</summary>
        public Form Window(string typeOrCaption, int seconds = 30) =>
            Loaded(WaitFor(() => OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Main && f.Visible
                && (f.GetType().Name == typeOrCaption || (f.Text ?? "").Contains(typeOrCaption)))), seconds), seconds);

        /// <summary>
        /// Presses the button with this text in the first window that has one (message boxes, prompts) and tells what
        /// that window said; null when no window showed such a button in time.
        /// </summary>
        public string Press(string buttonText, int seconds = 30)
        {
            string said = null;
            Until(() => OnUi(() =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != Main && f.Visible).Reverse())
                {
                    var b = Controls(f).OfType<Button>().FirstOrDefault(k => k.Visible && k.Text.Replace("&", "") == buttonText);
                    if (b == null) continue;
                    said = f.Text + " " + (f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f)
                        ?? string.Join(" ", Controls(f).OfType<Label>().Select(l => l.Text)));
                    b.PerformClick();
                    return true;
                }
                return false;
            }), seconds);
            return said;
        }

        /// <summary>Picks this file in the open-file dialog that the program shows, as a user types its name and presses Open.</summary>
        public void PickFile(string path)
        {
            var dialog = WaitFor(() => OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == "Open")), 30);
            OnUi(() => Controls(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path);
            Assert.NotNull(Press("Open"));
        }

        static System.Collections.Generic.IEnumerable<Control> Controls(Control c) =>
            c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Controls(k)));

        /// <summary>Closes every window but the main one (message boxes and dialogs a test left open).</summary>
        public void CloseForms() => OnUi(() =>
        {
            foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != Main).Reverse().ToList()) f.Close();
            return 0;
        });

        /// <summary>Rows of a query against the test database.</summary>
        public static System.Data.DataTable Rows(string sql, params (string, object)[] values)
        {
            var t = new System.Data.DataTable();
            using (var con = new MySqlConnection(Helper.ConnectionString))
            using (var cmd = new MySqlCommand(sql, con))
            {
                foreach (var (n, v) in values) cmd.Parameters.AddWithValue(n, v);
                new MySqlDataAdapter(cmd).Fill(t);
            }
            return t;
        }

        /// <summary>Runs a on the program's UI thread and returns its result.</summary>
        public T OnUi<T>(Func<T> a) => (T)Main.Invoke(a);

        /// <summary>A private field of the main window (its controls are private, as the designer makes them).</summary>
        public T Field<T>(string name) => OnUi(() => (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Main));

        public static T WaitFor<T>(Func<T> get, int seconds) where T : class
        {
            var until = DateTime.Now.AddSeconds(seconds);
            T v;
            while ((v = get()) == null && DateTime.Now < until) Thread.Sleep(200);
            Assert.NotNull(v);
            return v;
        }

        /// <summary>Waits until the condition holds or the time is up; tells which.</summary>
        public static bool Until(Func<bool> condition, int seconds)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!condition()) { if (DateTime.Now > until) return false; Thread.Sleep(200); }
            return true;
        }

        public static void Sql(string sql, params (string, object)[] values)
        {
            using (var con = new MySqlConnection(Helper.ConnectionString))
            using (var cmd = new MySqlCommand(sql, con))
            {
                foreach (var (n, v) in values) cmd.Parameters.AddWithValue(n, v);
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            try { Main.BeginInvoke(new Action(Application.ExitThread)); } catch { }
        }
    }

    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture> { }
}
