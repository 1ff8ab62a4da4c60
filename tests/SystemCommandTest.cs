using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.view;

namespace Kybernetes.Tests
{
    public class SystemCommandTest
    {
        [Fact]
        public void helpListsEveryWordAndShowsOne()
        {
            string all = ProgramFixture.type("help");
            Assert.Contains("  add    タスクを追加します。", all);
            Assert.Contains("  exit    終了します。", all);
            Assert.Contains("  date    作業日付を変更します。", ProgramFixture.type("help all"));

            string one = ProgramFixture.type("HELP Date");
            Assert.Contains(" HELP date", one);
            Assert.Contains("date today|MMdd|yyyyMMdd", one);
            Assert.Equal("不明なコマンドです。", ProgramFixture.answerOf("help nosuch"));
        }

        [Fact]
        public void linkMakesAnAliasThatRunsItsCommand()
        {
            Assert.Equal("h->help", ProgramFixture.answerOf("link h help"));
            Assert.Contains(" HELP date", ProgramFixture.type("h date"));
            Assert.Contains("h -> help", ProgramFixture.type("link"));
            Assert.Contains("alies:" + Environment.NewLine + "h" + Environment.NewLine, ProgramFixture.type("help help"));
            Assert.Equal("リンク h は既に存在するため、作成できません。", ProgramFixture.answerOf("link h date"));

            Assert.Equal("h->", ProgramFixture.answerOf("link h -"));
            Assert.Equal("不明なコマンドです。", ProgramFixture.answerOf("h"));
            Assert.Equal("リンク h は存在しないため、削除できません。", ProgramFixture.answerOf("link h -"));
        }

        [Fact]
        public void linkRefusesAnUnknownCommandAndAMissingTarget()
        {
            Assert.Equal("処理途中でエラーが発生しました。", ProgramFixture.answerOf("link x nosuch"));
            Assert.Equal("不明なコマンドです。", ProgramFixture.answerOf("x"));
            Assert.Equal("コマンドの引数が正しくありません。", ProgramFixture.answerOf("link x"));
        }

        [Fact]
        public void echoOffStopsRepeatingTheTypedCommand()
        {
            Assert.Equal("echo は onです。", ProgramFixture.answerOf("echo"));
            Assert.Equal("echo は offです。", ProgramFixture.answerOf("echo off"));
            Assert.Equal("echo は offです。" + Environment.NewLine + "> ", ProgramFixture.type("echo"));
            Assert.Equal("echo は onです。", ProgramFixture.answerOf("echo on"));
        }

        [Fact]
        public void dateSetsTheWorkingDateThatTodayShows()
        {
            Assert.Equal("現在の日付を 03/15 に変更しました。", ProgramFixture.answerOf("date 20240315"));
            Assert.Equal("現在の設定日時は 2024 / 03 / 15(金) です。", ProgramFixture.answerOf("today"));

            Assert.Equal("コマンドの引数が正しくありません。", ProgramFixture.answerOf("date 20241340"));
            Assert.Equal("コマンドの引数が正しくありません。", ProgramFixture.answerOf("date"));
            Assert.Equal("2024/03/15", SettingDataAccessor.getObject.getToday().getDateString("yyyy/MM/dd"));

            ProgramFixture.type("date today");
            Assert.Equal(DateTime.Today.ToString("yyyy/MM/dd"), SettingDataAccessor.getObject.getToday().getDateString("yyyy/MM/dd"));
        }

        [Fact]
        public void logModeIsStoredAndTakesEffectAfterRestart()
        {
            Assert.Equal("現在のログモードは Error です。", ProgramFixture.answerOf("logmode"));
            Assert.Equal("コマンドの引数が正しくありません。", ProgramFixture.answerOf("logmode loud"));
            Assert.Equal("ログモードをDebugに変更します。変更は再起動後に有効になります。", ProgramFixture.answerOf("logmode DEBUG"));
            Assert.Equal(LogMode.Debug, SettingDataAccessor.getObject.getLogMode());

            // Program sets the logger's mode from user.db only at start.
            string log = AppDomain.CurrentDomain.BaseDirectory + "kybernetes.log";
            KybernetesLogger.CurrentLogMode = SettingDataAccessor.getObject.getLogMode();
            ProgramFixture.type("today");
            KybernetesLogger.CurrentLogMode = LogMode.Error;
            Assert.Contains("---SQL:", File.ReadAllText(log, System.Text.Encoding.GetEncoding("shift_jis")));

            ProgramFixture.type("logmode error");
            Assert.Equal(LogMode.Error, SettingDataAccessor.getObject.getLogMode());
        }

        [Fact]
        public void exitSetsTheFormsExitSwitch()
        {
            FieldInfo exitSwitch = typeof(BaseForm).GetField("exitSwitch", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.Equal("bye.", ProgramFixture.Dispatcher.dispatch("exit"));
            Assert.True((bool)exitSwitch.GetValue(ProgramFixture.Form));
            exitSwitch.SetValue(ProgramFixture.Form, false);
        }

        [Fact]
        public void clsClearsTheConsole()
        {
            ProgramFixture.type("today");
            ProgramFixture.type("cls");
            Assert.Equal("> ", ProgramFixture.Console);
        }

        [Fact]
        public void creditShowsTheProgramsInfo()
        {
            string shown = null;
            Action<Form> read = dialog => { shown = dialog.Controls[0].Text; dialog.DialogResult = DialogResult.OK; };
            Assert.Equal("credit" + Environment.NewLine + "> ", ProgramFixture.type("credit", read));
            Assert.Equal("Kybernetes\nタスクプランナー\nVersion 1.0.0.0\nCopyright © rennebex", shown);
        }

        [Fact]
        public void colourCommandsChangeTheConsoleOrReportTheCancel()
        {
            Assert.Equal("操作がキャンセルされました。", ProgramFixture.answerOf("bgcolor", new string[] { null }));
            Assert.Equal("前景色を変更しました。", ProgramFixture.answerOf("frcolor", "OK"));
        }

        [Fact]
        public void timerCountsDownAndAlertsPastZero()
        {
            ProgramFixture.type("timer", "1");
            ClockForm clock = Application.OpenForms.OfType<ClockForm>().Single();
            Assert.Same(ProgramFixture.Form, clock.Owner);
            MethodInfo tick = typeof(ClockForm).GetMethod("kyTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance);
            // 60 seconds, less the one Load takes off, then past zero: showAlert calls FlashWindowEx.
            for (int i = 0; i < 62; i++)
            {
                tick.Invoke(clock, new object[] { null, EventArgs.Empty });
            }
            Control label = clock.Controls.Find("label1", true)[0];
            Assert.Equal("00:00:02", label.Text);
            Assert.Equal(System.Drawing.Color.Red, label.ForeColor);
            clock.Close();

            Assert.Equal("コマンドの引数が正しくありません。", ProgramFixture.answerOf("timer x"));
            Assert.Equal("処理途中でエラーが発生しました。", ProgramFixture.answerOf("timer", "x"));
        }
    }
}
