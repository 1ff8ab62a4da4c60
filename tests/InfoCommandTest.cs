using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using F = Kybernetes.Tests.ProgramFixture;

namespace Kybernetes.Tests
{
    public class InfoCommandTest
    {
        private static string nl = Environment.NewLine;

        private static RichTextBox console(string name) { return (RichTextBox)F.Form.Controls.Find(name, true)[0]; }

        /// <summary>The text colour at the start of the first occurrence of a text in a console.</summary>
        private static Color colourOf(RichTextBox box, string text, int from = 0)
        {
            box.Select(box.Text.IndexOf(text, from), 1);
            return box.SelectionColor;
        }

        [Fact]
        public void commentsAreAddedListedAndShownOnTheTaskRow()
        {
            F.resetTasks();
            int no = F.addTask("コメント先 @:A D:20240701 C:会議 F:30 P: T:");
            Assert.Equal("全体コメントを追加しました。", F.answerOf("comment 全体メモ"));
            Assert.Equal("処理を中断しました。", F.answerOf("comment 12", "No"));
            Assert.Equal("タスクNo." + no + " にコメントを追加しました。", F.answerOf("comment " + no + " 修正 完了"));
            Assert.Equal("対象タスクがありません。", F.answerOf("comment 99999 x"));

            string listed = F.type("comment");
            Assert.Contains("全体メモ" + nl + "------ ", listed);
            Assert.Contains("-- For TaskNo." + no + " --" + nl + "修正 完了 " + nl, listed);
            Assert.DoesNotContain(nl + "12" + nl, listed);

            F.Dispatcher.dispatch("list 20240701");
            Assert.Contains(F.panelRows(), r => r.StartsWith(no + "|") && r.EndsWith("||*||"));
        }

        [Fact]
        public void clearcommentRemovesATasksCommentsOrTheGeneralOnesOfADay()
        {
            int no = F.addTask("消去先 @:A D:20240702 C:会議 F:30 P: T:");
            F.answerOf("comment " + no + " 消す");
            F.answerOf("comment 今日のメモ");
            Assert.Equal("タスクNo." + no + " のコメントを削除しました", F.answerOf("clearcomment " + no));
            Assert.Empty(CommentDataAccessor.getObject.getComment(F.task(no).TaskID));

            F.answerOf("comment " + no + " 残す");
            Assert.Equal(DateTime.Today.ToString("MM/dd") + "のコメントを削除しました。", F.answerOf("clearcomment date:" + DateTime.Today.ToString("yyyyMMdd")));
            Assert.DoesNotContain(CommentDataAccessor.getObject.getComment(), c => c.Comment == "今日のメモ");
            Assert.Equal("残す ", CommentDataAccessor.getObject.getComment(F.task(no).TaskID).Single().Comment);

            Assert.Equal("対象タスクがありません。", F.answerOf("clearcomment 99999"));
            Assert.Equal("コマンドの引数が正しくありません。", F.answerOf("clearcomment x"));
            Assert.Equal("コマンドの引数が正しくありません。", F.answerOf("clearcomment"));
        }

        [Fact]
        public void showPrintsTheTaskWithItsComments()
        {
            int no = F.addTask("詳細 @:B D:20240703 C:開発 F:30 P:proj T:tag");
            F.answerOf("check " + no + " 13:40", "");
            F.answerOf("start " + no + " 13:00");
            F.answerOf("comment " + no + " 経過");
            string shown = F.type("show " + no);
            Assert.Contains(no + " 詳細 (開発)" + nl + "予測 30分 実績 40分 (差異 10分)" + nl + "13:00開始 13:40終了" + nl
                + "プロジェクト：proj タグ：tag" + nl + "------ ", shown);
            Assert.Contains(nl + "経過 " + nl, shown);
            Assert.Equal("対象タスクがありません。", F.answerOf("show 99999"));
        }

        [Fact]
        public void sumAddsForecastAndActualOfTheGivenTasks()
        {
            int a = F.addTask("合計A @:A D:20240704 C:会議 F:30 P: T:");
            int b = F.addTask("合計B @:A D:20240704 C:会議 F:45 P: T:");
            F.answerOf("start " + a + " 23:50");
            F.answerOf("end " + a + " 00:20", "");
            Assert.Contains("合計：" + nl + "予想時間：01:15 ( 75 分)" + nl + "実績時間：00:30 ( 30 分)", F.type("sum " + a + " " + b + " 99999"));
            Assert.Equal("コマンドの引数が正しくありません。", F.answerOf("sum"));
            Assert.Equal("コマンドの引数が正しくありません。", F.answerOf("sum " + a + " x"));
        }

        [Fact]
        public void simulateLinesUpTheRemainingTasksFromTheRunningOne()
        {
            int a = F.addTask("済 @:A D:20240705 C:会議 F:20 P: T:");
            int b = F.addTask("実行中 @:A D:20240705 C:会議 F:30 P: T:");
            int c = F.addTask("次 @:B D:20240705 C:会議 F:45 P: T:");
            F.answerOf("check " + a + " 08:50", "");
            F.answerOf("start " + b + " 09:00");
            string simulated = F.type("simulate 20240705");
            Assert.Contains(" " + b + " 09:00 ～ 09:30  実行中" + nl + " " + c + " 09:30 ～ 10:15  次" + nl + nl + "終了予定時間 10:15", simulated);
            Assert.DoesNotContain("済", simulated);
            Assert.Equal("対象タスクがありません。", F.answerOf("simulate 20240706"));
            Assert.Equal("コマンドの引数が正しくありません。", F.answerOf("simulate 2024"));
        }

        [Fact]
        public void estimateSumsEachAreaWithColoursAndTheWeeksTotals()
        {
            F.resetTasks();
            F.Dispatcher.dispatch("date 20240710");
            int a = F.addTask("見積A1 @:A D:20240710 C:会議 F:120 P: T:");
            F.addTask("見積A2 @:A D:20240710 C:会議 F:90 P: T:");
            int b = F.addTask("見積B @:B D:20240710 C:会議 F:30 P: T:");
            F.addTask("前日 @:C D:20240709 C:会議 F:15 P: T:");
            F.answerOf("start " + b + " 13:00");
            F.answerOf("end " + b + " 13:50", "");
            F.answerOf("start " + a + " 09:00");

            Assert.Equal(string.Empty, F.Dispatcher.dispatch("est 20240710"));
            RichTextBox est = console("rEstConsole");
            Assert.Contains("07/10の作業見積もり及び実績", est.Text);
            // A: 3h span, 210 forecast (over the span: pink), no actual yet (under: blue), 210 remaining.
            // B: 30 forecast, 50 actual, so remaining plus actual passes the forecast (pink).
            Assert.Contains(" A 09:00-12:00 03:00 03:30    00:00 03:30 ", est.Text);
            Assert.Contains(" B 13:00-15:00 02:00 00:30    00:50 00:00 ", est.Text);
            Assert.Equal(Color.LightPink, colourOf(est, "03:30"));
            Assert.Equal(Color.LightBlue, colourOf(est, "00:00"));
            Assert.Equal(Color.LightPink, colourOf(est, "00:00", est.Text.IndexOf(" B ")));

            RichTextBox total = console("rTotalConsole");
            Assert.Contains("07/09(火)  00:15  00:00 " + nl + "07/10(水)  04:00  00:50 ", total.Text);
            Assert.Equal(Color.LightBlue, colourOf(total, "07/10"));
            Assert.NotEqual(Color.LightBlue, colourOf(total, "07/09"));

            // list shows the working date's tasks and chains the estimate of that day.
            F.type("est 20240709");
            F.type("list");
            Assert.Contains(F.panelRows(), r => r.StartsWith(a + "|07/10|"));
            Assert.Contains("本日の作業見積もり及び実績", est.Text);
            Assert.Contains(" A 09:00-12:00 03:00 03:30 ", est.Text);
            F.Dispatcher.dispatch("date today");
        }

        [Fact]
        public void llShowsTheDaysListAndItsEstimate()
        {
            int no = F.addTask("一覧 @:C D:20240711 C:会議 F:60 P: T:");
            Assert.Equal(string.Empty, F.Dispatcher.dispatch("ll 20240711"));
            Assert.Contains(F.panelRows(), r => r.StartsWith(no + "|07/11|"));
            Assert.Contains(" C 15:00-18:00 03:00 01:00    00:00 01:00 ", console("rEstConsole").Text);
        }

        [Fact]
        public void timeAreasAreEditedInTheirDialogAndAddFindsThem()
        {
            Action<Form> addArea = dialog =>
            {
                F.control<TextBox>(dialog, 0).Text = "e";
                F.control<TextBox>(dialog, 1).Text = "22:00";
                F.control<TextBox>(dialog, 2).Text = "02:00";
                F.click(dialog, "追加");
                F.click(dialog, "閉じる");
            };
            F.type("timearea", addArea);
            TimeAreaCalcData area = TimeAreaDataAccessor.getObject.getAllTimeAreaForCalc().Single(t => t.AreaStr == "E");
            Assert.Equal(240, area.Span);
            Assert.Equal(5, TimeAreaDataAccessor.getObject.getAllTimeArea().Count);

            string message = F.answerOf("add 夜間 D:20240712 C:会議 F:10 P: T:", "01:30");
            int no = int.Parse(message.Substring("タスクNo.".Length, message.IndexOf('「') - "タスクNo.".Length));
            Assert.Equal("E", F.task(no).TimeArea);
            Assert.Equal("夜間(01:30)", F.task(no).Contents);
            Assert.Equal("処理を中断しました。", F.answerOf("add 昼 D:20240712 C:会議 F:10 P: T:", "12:30"));

            F.type("est 20240712");
            Assert.Contains(" E 22:00-02:00 04:00 00:10 ", console("rEstConsole").Text);

            Action<Form> removeArea = dialog =>
            {
                ((ListBox)dialog.Controls[0]).SelectedIndex = 4;
                F.control<TextBox>(dialog, 0).Text = "";
                F.click(dialog, "適用");
                F.click(dialog, "閉じる");
            };
            F.type("timearea", removeArea);
            Assert.Equal(new[] { "A", "B", "C", "D" }, TimeAreaDataAccessor.getObject.getAllTimeArea().Select(t => t.AreaStr));
        }

        [Fact]
        public void categoriesAreEditedInTheirDialogAndColourTheRows()
        {
            Action<Form> addCategory = dialog =>
            {
                F.control<TextBox>(dialog).Text = "研究";
                F.click(dialog, "文字");
                F.click(dialog, "追加");
                F.click(dialog, "閉じる");
            };
            F.type("allcateg", addCategory, "OK");
            CategoryData category = CategoryDataAccessor.getObject.getAllCategory().Single(c => c.Category == "研究");
            Assert.Equal(100, category.CategId);
            Assert.Equal(5, CategoryDataAccessor.getObject.getAllCategory().Count);

            int no = F.addTask("色付き @:A D:20240713 C:研究 F:10 P: T:");
            F.Dispatcher.dispatch("list 20240713");
            Panel row = F.Panel.Controls.Cast<Panel>().First(r => r.Controls[0].Text == no.ToString());
            Assert.Equal("研究", row.Controls[4].Text);
            Assert.Equal(Color.FromArgb(category.FRColor), row.Controls[4].ForeColor);
        }
    }
}
