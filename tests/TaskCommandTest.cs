using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.view;
using F = Kybernetes.Tests.ProgramFixture;

namespace Kybernetes.Tests
{
    public class TaskCommandTest
    {
        [Fact]
        public void addStoresEveryOptionAndListShowsTheRow()
        {
            int no = F.addTask("資料作成 @:a D:20240401 C:開発 F:1.5h P:alpha T:x,y");
            TaskData task = F.task(no);
            Assert.Equal("資料作成", task.Contents);
            Assert.Equal("2024/04/01", task.DoDate.getDateString("yyyy/MM/dd"));
            Assert.Equal("A", task.TimeArea);
            Assert.Equal(2, task.CategID);
            Assert.Equal(90, task.ForecastMin);
            Assert.Equal("alpha", task.Project);
            Assert.Equal("x,y", task.Tags);
            Assert.Equal(901, F.addTask("番号指定 @:B D:20240401 C:会議 F:10 P: T: N:901"));

            Assert.Equal(string.Empty, F.Dispatcher.dispatch("list 20240401"));
            var rows = F.panelRows();
            Assert.Contains("-- A -- on 2024/04/01", rows);
            Assert.Contains("-- B -- on 2024/04/01", rows);
            Assert.Contains(no + "|04/01|月|A|開発|資料作成|1.50|90|0|||alpha|||*|", rows);
            Assert.True(rows.IndexOf("-- A -- on 2024/04/01") < rows.IndexOf("-- B -- on 2024/04/01"));

            Panel row = F.Panel.Controls.Cast<Panel>().First(r => r.Controls[0].Text == no.ToString());
            Assert.Equal(Color.FromArgb(-7278960), row.Controls[4].ForeColor);
            F.Input.Text = "show ";
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(row.Controls[5], new object[] { EventArgs.Empty });
            Assert.Equal("show " + no + " ", F.Input.Text);
            F.press(Keys.Escape);
        }

        [Fact]
        public void addAsksForWhatIsLeftOutAndStopsOnCancel()
        {
            Assert.Equal("処理を中断しました。", F.answerOf("add", new string[] { null }));
            string message = F.answerOf("add", "ダイアログ", "20240402", "b", "会議", "1.5h", "beta", "t");
            int no = int.Parse(message.Substring("タスクNo.".Length, message.IndexOf('「') - "タスクNo.".Length));
            TaskData task = F.task(no);
            Assert.Equal("ダイアログ", task.Contents);
            Assert.Equal("B", task.TimeArea);
            Assert.Equal(1, task.CategID);
            Assert.Equal(90, task.ForecastMin);
            Assert.Equal("beta", task.Project);
            Assert.Equal("t", task.Tags);
            Assert.Equal("日付に不備がありました。お手数ですが最初からやり直してください。", F.answerOf("add x", "20241332"));
            Assert.Equal("見積時間に不備がありました。お手数ですが最初からやり直してください。", F.answerOf("add x @:A D:20240402 C:会議", "abc"));

            // A lone key letter is a plain word, and a date that is no date is asked for again.
            task = F.task(F.addTask("d @:A D:20241340 C:会議 F:5 P: T:", "20240402"));
            Assert.Equal("d", task.Contents);
            Assert.Equal("2024/04/02", task.DoDate.getDateString("yyyy/MM/dd"));
        }

        [Fact]
        public void updateChangesTheGivenValuesOrAsksForAll()
        {
            int no = F.addTask("更新前 @:A D:20240403 C:開発 F:30 P:alpha T:x");
            Assert.Equal("タスクNo." + no + "を更新しました。", F.answerOf("update " + no + " @:c D:20240404 C:事務 F:1h P:beta T:y"));
            TaskData task = F.task(no);
            Assert.Equal("C", task.TimeArea);
            Assert.Equal("2024/04/04", task.DoDate.getDateString("yyyy/MM/dd"));
            Assert.Equal(3, task.CategID);
            Assert.Equal(60, task.ForecastMin);
            Assert.Equal("beta", task.Project);
            Assert.Equal("x,y", task.Tags);

            F.answerOf("update " + no, "更新後", "20240405", "d", "未登録", "15", "gamma", "z");
            task = F.task(no);
            Assert.Equal("更新後", task.Contents);
            Assert.Equal("D", task.TimeArea);
            Assert.Equal(99, task.CategID);
            Assert.Equal(15, task.ForecastMin);
            Assert.Equal("z", task.Tags);
            Assert.Equal("見積時間に不備がありました。お手数ですが最初からやり直してください。", F.answerOf("update " + no, "更新後", "20240405", "d", "未登録", "abc"));

            // A lone key letter is plain text, only the first word is taken, an empty word from a
            // doubled space keeps the contents, and a date that is no date is skipped.
            F.answerOf("update " + no + " d");
            Assert.Equal("d", F.task(no).Contents);
            F.answerOf("update " + no + " 新 名前");
            Assert.Equal("新", F.task(no).Contents);
            F.answerOf("update " + no + " F:20  D:20241340");
            Assert.Equal("新", F.task(no).Contents);
            Assert.Equal(20, F.task(no).ForecastMin);
            Assert.Equal("2024/04/05", F.task(no).DoDate.getDateString("yyyy/MM/dd"));

            Assert.Equal("コマンドの引数が正しくありません。", F.answerOf("update 99999 F:10"));
            Assert.Equal("コマンドの引数が正しくありません。", F.answerOf("update"));
        }

        [Fact]
        public void deleteConfirmsTheCountOfItsRange()
        {
            int no = F.addTask("削除 @:A D:20240406 C:その他 F:5 P: T:");
            Assert.Equal("1件のタスクを削除しました。", F.answerOf("delete " + no, "Yes"));
            Assert.Null(F.task(no));
            Assert.Equal("削除対象がありません。", F.answerOf("delete " + no));

            for (int n = 951; n <= 953; n++)
            {
                F.addTask("範囲 @:A D:20240406 C:その他 F:5 P: T: N:" + n);
            }
            Assert.Equal("削除処理を中断しました。", F.answerOf("delete f:951 t:953", "No"));
            Assert.Equal("3件のタスクを削除しました。", F.answerOf("delete F:951 T:953", "Yes"));
            Assert.Null(F.task(952));
            Assert.Equal("コマンドの引数が正しくありません。", F.answerOf("delete f:x t:2"));
            Assert.Equal("コマンドの引数が正しくありません。", F.answerOf("delete f t"));
        }

        [Fact]
        public void renumNumbersByTensAndShowsTheList()
        {
            F.resetTasks();
            F.Dispatcher.dispatch("date 20240407");
            F.addTask("一 @:A D:20240407 C:その他 F:5 P: T: N:7");
            F.addTask("二 @:B D:20240407 C:その他 F:5 P: T: N:3");
            F.addTask("三 @:A D:20240408 C:その他 F:5 P: T: N:55");
            Assert.Equal("番号の再設定を行いました。", F.answerOf("renum"));
            Assert.Equal(new[] { 10, 20, 30 }, TaskDataAccessor.getObject.getAllTaskList().Select(t => t.SortID));
            Assert.Equal(new[] { "一", "二", "三" }, TaskDataAccessor.getObject.getAllTaskList().Select(t => t.Contents));
            Assert.Contains(F.panelRows(), r => r.StartsWith("20|04/07|日|B|その他|二|"));
            F.Dispatcher.dispatch("date today");
        }

        [Fact]
        public void numberAreaAndDateChangesNeedAnExistingTask()
        {
            int no = F.addTask("変更 @:A D:20240409 C:その他 F:5 P: T:");
            Assert.Equal("タスク番号 " + no + " を 7770 に変更しました。", F.answerOf("chnum " + no + " 7770"));
            Assert.Equal("変更", F.task(7770).Contents);
            Assert.Equal("コマンドの引数が正しくありません。", F.answerOf("chnum 7770 x"));

            Assert.Equal("タスク7770 をエリアCに変更しました。", F.answerOf("charea 7770 c"));
            Assert.Equal("C", F.task(7770).TimeArea);
            Assert.Equal("コマンドの引数が正しくありません。", F.answerOf("charea 7770 1"));

            Assert.Equal("タスク7770を04/12に延期しました。", F.answerOf("delay 7770 3"));
            Assert.Equal("タスク7770を05/01に延期しました。", F.answerOf("delay 7770 20240501"));
            Assert.Equal("タスク7770を05/03に延期しました。", F.answerOf("delay 7770", "2"));
            Assert.Equal("処理途中でエラーが発生しました。", F.answerOf("delay 7770", "x"));
            Assert.Equal("2024/05/03", F.task(7770).DoDate.getDateString("yyyy/MM/dd"));

            foreach (string command in new[] { "chnum 99999 1", "charea 99999 a", "delay 99999 1", "repeat 99999 1", "duplicate 99999" })
            {
                Assert.Equal("対象タスクがありません。", F.answerOf(command));
            }
        }

        [Fact]
        public void repeatStoresTheIntervalShownAsR()
        {
            int no = F.addTask("繰り返し @:A D:20240410 C:その他 F:5 P: T:");
            Assert.Equal("タスク " + no + " をリピート対象としました。", F.answerOf("repeat " + no + " 7"));
            Assert.Equal(7, F.task(no).IsRepeat);
            F.Dispatcher.dispatch("list 20240410");
            Assert.Contains(F.panelRows(), r => r.StartsWith(no + "|") && r.EndsWith("||R|||"));
            Assert.Equal("タスク " + no + " をリピート対象から外しました。", F.answerOf("repeat " + no + " 0"));
            Assert.Equal(0, F.task(no).IsRepeat);
            Assert.Equal("コマンドの引数が正しくありません。", F.answerOf("repeat " + no + " on"));
        }

        [Fact]
        public void duplicateKeepsTheForecastOnlyWithP()
        {
            int no = F.addTask("複製元 @:B D:20240411 C:会議 F:40 P:alpha T:x");
            string message = F.answerOf("duplicate " + no);
            int copy = int.Parse(message.Substring(message.IndexOf("番号") + 2, message.IndexOf("で複製") - message.IndexOf("番号") - 2));
            Assert.Equal("タスク「複製元」を番号" + copy + "で複製しました。", message);
            Assert.Equal(0, F.task(copy).ForecastMin);
            Assert.Equal("alpha", F.task(copy).Project);
            Assert.Equal("x", F.task(copy).Tags);
            message = F.answerOf("duplicate " + no + " -p");
            Assert.Equal(40, F.task(int.Parse(message.Substring(message.IndexOf("番号") + 2, message.IndexOf("で複製") - message.IndexOf("番号") - 2))).ForecastMin);
        }

        [Fact]
        public void projectAndTagsAreSetByWordOrDialog()
        {
            int no = F.addTask("分類 @:A D:20240412 C:その他 F:5 P:alpha T:x");
            Assert.Equal("プロジェクトを設定しました。", F.answerOf("addproject " + no + " gamma"));
            Assert.Equal("gamma", F.task(no).Project);
            Assert.Equal("プロジェクトを設定しました。", F.answerOf("addproject " + no, "delta"));
            Assert.Equal("delta", F.task(no).Project);
            Assert.Equal("処理を中断しました。", F.answerOf("addproject " + no, new string[] { null }));
            Assert.Equal("対象タスクがありません。", F.answerOf("addproject 99999 x"));

            Assert.Equal("タグを追加しました。", F.answerOf("addtag " + no + " t1"));
            F.answerOf("addtag " + no + " t1");
            Assert.Equal("x,t1", F.task(no).Tags);
            F.answerOf("addtag " + no, "t2");
            Assert.Equal("x,t1,t2", F.task(no).Tags);
            Assert.Equal("処理途中でエラーが発生しました。", F.answerOf("addtag " + no, ""));
            Assert.Equal("対象タスクがありません。", F.answerOf("addtag 99999 x"));
            Assert.Equal("タグをクリアしました。", F.answerOf("cleartag " + no));
            Assert.Equal("", F.task(no).Tags);
        }

        [Fact]
        public void addpathSetsTheFileByWordOrDialog()
        {
            int no = F.addTask("パス @:A D:20240414 C:その他 F:5 P: T:");
            Assert.Equal("タスク " + no + " にパスを設定しました。", F.answerOf("addpath " + no + " /bin/true"));
            Assert.Equal("/bin/true", TaskDataAccessor.getObject.getPath(no));
            F.type("list 20240414");
            Assert.EndsWith("|*", F.panelRows().Single(r => r.StartsWith(no + "|")));

            Type shown = null;
            Action<Form> fileDialog = dialog =>
            {
                shown = dialog.GetType();
                dialog.Controls.OfType<TextBox>().Single().Text = "/bin/ls";
                dialog.AcceptButton.PerformClick();
            };
            F.answerOf("addpath " + no, fileDialog);
            Assert.Equal(typeof(FileInputBox), shown);
            Assert.Equal("/bin/ls", TaskDataAccessor.getObject.getPath(no));
            Assert.Equal("処理を中断しました。", F.answerOf("addpath " + no, new string[] { null }));
            Assert.Equal("/bin/ls", TaskDataAccessor.getObject.getPath(no));
            Assert.Equal("対象タスクがありません。", F.answerOf("addpath 99999 /bin/true"));
        }

        [Fact]
        public void findSearchesContentsCategoryProjectAndTags()
        {
            int no = F.addTask("検索対象 @:A D:20240413 C:事務 F:5 P:findproj T:findtag");
            Assert.Matches("^[0-9]+件のタスクが見つかりました。$", F.answerOf("find 検索対象"));
            Assert.Contains(F.panelRows(), r => r.StartsWith(no + "|"));
            Assert.Equal("1件のタスクが見つかりました。", F.answerOf("find findproj"));
            Assert.Equal("1件のタスクが見つかりました。", F.answerOf("find findtag"));
            Assert.Equal("見つかりませんでした。", F.answerOf("find 存在しない語"));
            Assert.Equal("コマンドの引数が正しくありません。", F.answerOf("find"));
        }

        [Fact]
        public void listRemainAndGoingFilterByState()
        {
            F.Dispatcher.dispatch("date 20240420");
            int started = F.addTask("進行中 @:A D:20240420 C:会議 F:30 P: T:");
            int waiting = F.addTask("未着手 @:B D:20240420 C:会議 F:30 P: T:");
            F.answerOf("start " + started + " 09:00");

            F.Dispatcher.dispatch("list remain");
            Assert.Contains(F.panelRows(), r => r.StartsWith(waiting + "|"));
            F.Dispatcher.dispatch("list going");
            Assert.Contains(F.panelRows(), r => r.StartsWith(started + "|"));
            Assert.DoesNotContain(F.panelRows(), r => r.StartsWith(waiting + "|"));
            Assert.Equal("コマンドの引数が正しくありません。", F.answerOf("list gong"));
            F.Dispatcher.dispatch("date today");
        }

        [Fact]
        public void pwdSaysWhenNothingRuns()
        {
            F.resetTasks();
            Assert.Contains("現在実施中のタスクはありません。", F.type("pwd"));
        }
    }
}
