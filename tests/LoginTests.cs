using System.Windows.Forms;
using Xunit;

namespace ELNEBEX.Tests
{
    [Collection("program")]
    public class LoginTests
    {
        readonly ProgramFixture app;
        public LoginTests(ProgramFixture app) { this.app = app; }

        [Fact]
        public void A_user_of_a_carrier_that_is_not_authorized_is_refused()
        {
            ProgramFixture.Sql("INSERT INTO tblPwaosrsd (MC, UserName, Password, UserLevel) VALUES (@mc, @user, @pw, 'Admin')",
                ("@mc", "777001"), ("@user", "dispatch1"), ("@pw", "secret-1"));
            app.OnUi(() =>
            {
                app.Field<TextBox>("txtLoginMCNumber").Text = "777001";
                app.Field<TextBox>("txtLoginUserName").Text = "dispatch1";
                app.Field<TextBox>("txtLoginPassword").Text = "secret-1";
                app.Field<CheckBox>("checkBoxTermsOfUsePolicies").Checked = true;
                app.Field<Button>("btnLogin").PerformClick();
                return 0;
            });
            var refused = app.Field<Label>("labelNotAuthorizedMessage");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => refused.Visible), 60));
            Assert.Equal("Carrier Is Not Authorized for ELNEBEX", app.OnUi(() => refused.Text));
            Assert.True(app.OnUi(() => app.Field<Button>("btnClickForUpdateELNEBEX").Visible));
            Assert.True(app.OnUi(() => app.Field<Panel>("panelLogin").Visible));
        }
    }
}
