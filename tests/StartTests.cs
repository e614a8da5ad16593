/*
 * Checks that the program, as started by the shared fixture, shows its main window with the login
 * screen.
 */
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
            Assert.True(app.LoginScreenAtStart);
        }
    }
}
