using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.settlements;
using ELNEBEX.UI;
using Xunit;

namespace ELNEBEX.Tests
{
    [Collection("program")]
    public class SettlementTests
    {
        readonly ProgramFixture app;
        public SettlementTests(ProgramFixture app) { this.app = app; }

        [Fact]
        public void A_weekly_deduction_for_every_driver_shows_on_each_drivers_settlement()
        {
            const string mc = "716001";
            foreach (var d in new[] { "SC1", "SC2" })
                ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FirstName, LastName, FullName, StartDate) VALUES (@mc, @d, 'Sam', @d, CONCAT('Sam ', @d), '2024-01-01')", ("@mc", mc), ("@d", d));
            app.LogIn(mc);

            app.Click(app.Main, "driverExpenseToolStripMenuItem");
            var expense = app.Window<frmAddExpenseNew>();
            app.OnUi(() =>
            {
                app.Field<ComboBox>(expense, "cmbExpenseIDNumber").Text = "SC1";
                app.Field<Control>(expense, "txtExpExpenseDescription").Text = "TRAILER RENT";
                app.Field<Control>(expense, "txtExpExpenseAccountingCode").Text = "5100";
                app.Field<Control>(expense, "txtExpExpenseAmount").Text = "75.00";
                app.Field<Control>(expense, "txtExpExpenseRefundableAmount").Text = "0.00";
                app.Field<Control>(expense, "txtExpExpenseVendorName").Text = "YARD RENTALS";
                app.Field<Control>(expense, "txtExpExpenseVendorAddress").Text = "DALLAS, TX 75201";
                app.Field<DateTimePicker>(expense, "dtpExpExpenseDate").Value = DateTime.Today.AddDays(-7);
                app.Field<CheckBox>(expense, "checkBoxRecurringExpenses").Checked = true;
                app.Field<DateTimePicker>(expense, "dtpExpExpenseRecurringUntilDate").Value = DateTime.Today.AddMonths(3);
                app.Field<ComboBox>(expense, "cmbExpExpensePaymentFrequency").Text = "Weekly";
                app.Field<ComboBox>(expense, "cmbExpExpensePaymentWeeklyWeekDay").Text = "Wednesday";
                return 0;
            });
            app.Post(() => app.Field<ComboBox>(expense, "cmbExpExpenseIsForEveryDriver").Text = "Yes");
            var confirm = app.Window<frmInputCommands>();
            var typed = app.Field<TextBox>(confirm, "textBox3");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => typed.Text) != "", 30));
            app.OnUi(() => typed.Text = "ALL DRIVERS");
            app.Click(confirm, "btnOK");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => !confirm.Visible), 30));
            app.Click(expense, "btnExpExpenseSave");
            Assert.True(ProgramFixture.Until(() => ProgramFixture.Rows("SELECT DueDate FROM tblRecurringExpenses WHERE MC_Number = @mc AND AllDrivers = 'Yes' AND ExpenseFrequency = 'Weekly'", ("@mc", mc)).Rows.Count == 1, 30));

            app.CloseForms();
            app.Click(app.Main, "settlementsAllToolStripMenuItem");
            var settle = app.Window<frmSettlementsNew>();
            app.OnUi(() =>
            {
                app.Field<TextBox>(settle, "txtSettleDriver2").Text = "SC2";
                typeof(frmSettlementsNew).GetMethod("txtSettleDriver2_Leave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(settle, new object[] { settle, EventArgs.Empty });
                return 0;
            });
            app.Click(settle, "btnGetSettlementDriver");

            var info = app.Field<Label>(settle, "lblDriverAdditionalInfoSettle");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => info.Text).Contains("Sam SC2"), 30), "the driver's settlement is empty");
            var recurring = app.OnUi(() => app.Field<DataGridView>(settle, "driverSettleRecurringExpenses").DataSource as List<newSettleDriver.recurringExpense>);
            Assert.Equal("TRAILER RENT", Assert.Single(recurring).dSelectExpenseType);
            app.CloseForms();
        }
    }
}
