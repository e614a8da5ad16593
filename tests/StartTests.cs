using System.Windows.Forms;
using Xunit;

namespace ELNEBEX.Tests
{
    [Collection("program")]
    public class StartTests
    {
        readonly ProgramFixture app;
        public StartTests(ProgramFixture app) { this.app = app; }

        [Fact]
        public void Start_shows_the_main_window_with_the_login_screen()
        {
            var panelLogin = app.Field<Panel>("panelLogin");
            var panelBaseLogin = app.Field<Panel>("panelBaseLogin");
            var txtLoginUserName = app.Field<TextBox>("txtLoginUserName");
            Assert.True(app.OnUi(() => panelLogin.Visible && panelBaseLogin.Visible));
            Assert.Equal(0, app.OnUi(() => panelLogin.Parent.Controls.GetChildIndex(panelLogin)));
            Assert.True(app.OnUi(() => app.Main.Visible && txtLoginUserName.Visible));
        }
    }
}
