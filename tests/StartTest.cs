using System;
using System.Data.SQLite;
using System.IO;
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
            Assert.Contains("# Kybernetes " + AppInfoContainer.Description, ProgramFixture.Banner);
            Assert.Contains("# Version 1.0.0.0", ProgramFixture.Banner);
            Assert.EndsWith("> ", ProgramFixture.Banner);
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

        [Fact]
        public void registeredClassesThatCannotRunAreReportedAndLogged()
        {
            using (SQLiteConnection cn = new SQLiteConnection("Data Source=setting.db"))
            {
                cn.Open();
                SQLiteCommand cmd = cn.CreateCommand();
                cmd.CommandText = "INSERT INTO TBL_COMMAND (CMDSTR, TARGETCLASS, ARGCLASS) VALUES "
                    + "('ghost', 'No.Such.Command', 'No.Such.CommandArg'), "
                    + "('broken', 'com.rennebex.kybernetes.command.system.ExitCommand', 'System.Object')";
                cmd.ExecuteNonQuery();
            }
            Assert.Equal("コマンドが見つかりません。", ProgramFixture.Dispatcher.dispatch("ghost"));
            Assert.Equal("エラーが発生しました。", ProgramFixture.Dispatcher.dispatch("broken"));
            Assert.Contains("InvalidCastException", File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "kybernetes.log"));
        }
    }
}
