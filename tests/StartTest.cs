using System.Windows.Forms;
using Xunit;

using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.data.accessor;

namespace Kybernetes.Tests
{
    public class StartTest
    {
        [Fact]
        public void startReadsVersionFromUserDbAndShowsBanner()
        {
            Assert.Same(ProgramFixture.Form, ProgramFixture.Dispatcher.getForm());
            Assert.Equal(1000, AppInfoContainer.Version);
            // Program upgrades the database while the app is newer, so a fresh user.db must match.
            Assert.Equal(AppInfoContainer.Version, TaskDataAccessor.getObject.getDBVersion());
            Assert.Contains("# Kybernetes " + AppInfoContainer.Description, ProgramFixture.Console);
            Assert.Contains("# Version 1.0.0.0", ProgramFixture.Console);
            Assert.EndsWith("> ", ProgramFixture.Console);
        }

        [Fact]
        public void unknownWordIsAnsweredAndUpBringsItBack()
        {
            Assert.Equal("hello\r\n不明なコマンドです。\r\n> ".Replace("\r\n", System.Environment.NewLine), ProgramFixture.type("hello"));
            Assert.Equal("", ProgramFixture.Input.Text);

            ProgramFixture.type("world");
            ProgramFixture.press(Keys.Up);
            ProgramFixture.press(Keys.Up);
            Assert.Equal("hello", ProgramFixture.Input.Text);
            ProgramFixture.press(Keys.Down);
            Assert.Equal("world", ProgramFixture.Input.Text);
            ProgramFixture.press(Keys.Escape);
            Assert.Equal("", ProgramFixture.Input.Text);
            ProgramFixture.press(Keys.Up);
            Assert.Equal("world", ProgramFixture.Input.Text);
            ProgramFixture.press(Keys.Escape);
        }

        [Fact]
        public void emptyInputAnswersNothingAndIsNotKept()
        {
            Assert.Equal(string.Empty, ProgramFixture.Dispatcher.dispatch(""));
            ProgramFixture.type("echoed");
            Assert.Equal(System.Environment.NewLine + "> ", ProgramFixture.type(""));
            ProgramFixture.press(Keys.Up);
            Assert.Equal("echoed", ProgramFixture.Input.Text);
            ProgramFixture.press(Keys.Escape);
        }
    }
}
