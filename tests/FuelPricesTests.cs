using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.Reports;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>
    /// The diesel price view: AAA's state averages and IFTA's fuel tax rates, here from their local replacement
    /// (stubs/public-sites, data/diesel-prices.json and data/ifta-rates.json).
    /// </summary>
    [Collection("program")]
    public class FuelPricesTests
    {
        readonly ProgramFixture app;
        public FuelPricesTests(ProgramFixture app) { this.app = app; }

        [Fact]
        public void The_diesel_prices_of_each_state_and_a_quarters_tax_rates_are_shown_as_the_sites_give_them()
        {
            // the rate prompt is offered to this carrier only (frmFuelPrices_Load)
            ProgramFixture.Carrier("010104", "Rate Desk LLC", ProgramFixture.User, "Admin");
            ProgramFixture.Sql("DELETE FROM tblIFTA_Table WHERE IFTA_Quarter = 'Q2_2022'");
            app.LogIn("010104");
            app.Click(app.Main, "fuelPricesToolStripMenuItem");

            var prompt = app.Window("Event Confirmation", 120);
            // the prompt opens from the window's Load, before the window shows
            var form = app.OnUi(() => Application.OpenForms.OfType<UI.frmFuelPrices>().Single());
            var prices = app.OnUi(() => ((List<fuel_prices.periodic_prices>)app.Field<DataGridView>(form, "dataGridView1").DataSource).ToDictionary(p => p.state));
            Assert.Equal(59, prices.Count);
            Assert.Equal(new[] { "$3.734", "$3.738", "$3.751", "$3.822", "$3.925" }, Periods(prices["IN"]));
            Assert.Equal(new[] { "$3.521", "$3.524", "$3.540", "$3.603", "$3.712" }, Periods(prices["NE"]));
            Assert.Null(prices["AB"].current);

            app.OnUi(() =>
            {
                prompt.Controls.Find("txtConfirmActionInputValue", true)[0].Text = "IFTA";
                prompt.Controls.Find("comboBoxEntry", true)[0].Text = "2Q2022";
                return 0;
            });
            app.Press("OK");
            var grid = app.Field<DataGridView>(form, "dataGridView2");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => grid.DataSource != null), 60), "no rates");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => grid.Visible), 30), "the rates are not shown");
            var rates = app.OnUi(() => ((List<fuel_prices.IFTA_Table>)grid.DataSource).Where(r => r.State.Length == 2).ToDictionary(r => r.State, r => r.DieselRate));
            var stored = ProgramFixture.Rows("SELECT IFTA_State, IFTA_Rate, IFTA_Dates FROM tblIFTA_Table WHERE IFTA_Quarter = 'Q2_2022'").Rows.Cast<DataRow>()
                .ToDictionary(r => r["IFTA_State"].ToString(), r => Convert.ToDecimal(r["IFTA_Rate"]));
            // Indiana's and Nebraska's rates in force in that quarter (both change in 3Q2022); Ontario's, set a litre in
            // Canadian dollars, in US dollars a gallon at the quarter's exchange rate
            Assert.Equal("0.5300", rates["IN"]);
            Assert.Equal("0.2460", rates["NE"]);
            Assert.Equal("0.4262", rates["ON"]);
            Assert.Equal(0.53m, stored["IN"]);
            Assert.Equal(0.246m, stored["NE"]);
            Assert.Equal(0.4262m, stored["ON"]);
            Assert.Equal("BETWEEN '2022-04-01' AND '2022-06-30'", ProgramFixture.Rows("SELECT IFTA_Dates FROM tblIFTA_Table WHERE IFTA_Quarter = 'Q2_2022' AND IFTA_State = 'IN'").Rows[0][0]);
            app.CloseForms();
        }

        static string[] Periods(fuel_prices.periodic_prices p) => new[] { p.current, p.yesterday, p.weekAgo, p.monthAgo, p.yearAgo };
    }
}
