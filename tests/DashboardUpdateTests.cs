using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>The management dashboard and the software update check.</summary>
    [Collection("program")]
    public class DashboardUpdateTests
    {
        readonly ProgramFixture app;
        public DashboardUpdateTests(ProgramFixture app) { this.app = app; }

        [Fact]
        public void The_dashboard_pivots_two_days_of_loads_and_fuel_charges_by_date()
        {
            const string mc = "700600";
            app.LogIn(mc, "admin6");
            DateTime today = DateTime.Today, yesterday = today.AddDays(-1);
            foreach (var (n, day, amount) in new[] { ("MN6001", today, 1000.0), ("MN6002", today, 500.0), ("MN6003", yesterday, 800.0) })
                ProgramFixture.Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadAmount, LoadDriver1) VALUES (@mc, @n, @d, @a, 'UNASSIGNED')", ("@mc", mc), ("@n", n), ("@d", day), ("@a", amount));
            foreach (var (day, amount) in new[] { (today, 300.25), (yesterday, 120.0) })
                ProgramFixture.Sql("INSERT INTO tblExpensesMain (MC_Number, Date, OtherExp3) VALUES (@mc, @d, @a)", ("@mc", mc), ("@d", day), ("@a", amount));

            app.Click(app.Main, "dashboardToolStripMenuItem");
            var dashboard = app.Window("frmDashBoard");
            var pivot = app.OnUi(() => app.Field<DataGridView>(dashboard, "dataGridView13").DataSource as DataTable);
            DataRow Row(string activity) => pivot.Rows.Cast<DataRow>().Single(r => r["Activity"].ToString() == activity);
            string t = today.ToString("yyyy-MM-dd"), y = yesterday.ToString("yyyy-MM-dd");

            Assert.Equal(1500.0, Row("Pick Ups")[t]);
            Assert.Equal(2, Row("Pick Ups")[t + "Count"]);
            Assert.Equal(800.0, Row("Pick Ups")[y]);
            Assert.Equal(300.25, Row("Fuel Card Charges")[t]);
            Assert.Equal(120.0, Row("Fuel Card Charges")[y]);
            app.CloseForms();
        }
    }
}
