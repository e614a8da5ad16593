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
        readonly Thread ui;

        public ProgramFixture()
        {
            string root = Path.GetDirectoryName(typeof(ProgramFixture).Assembly.Location);

            while (!File.Exists(Path.Combine(root, "servers.sh"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            var p = Process.Start(new ProcessStartInfo("bash", $"\"{Path.Combine(root, "servers.sh")}\" --fresh-db truckTruck_test") { UseShellExecute = false });
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);

            ui = new Thread(() => typeof(Form1).Assembly.EntryPoint.Invoke(null, null)) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Main = WaitFor(() => Application.OpenForms.OfType<Form1>().FirstOrDefault(f => f.Visible && f.IsHandleCreated), 90);
            // start-up is over once Form1_Shown has drawn the sample truck locations, its last step
            Until(() => OnUi(() => Main.webView2LogBooks.Html != null), 90);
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
