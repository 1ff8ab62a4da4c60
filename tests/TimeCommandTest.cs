using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using F = Kybernetes.Tests.ProgramFixture;

namespace Kybernetes.Tests
{
    public class TimeCommandTest
    {
        private static string startOf(int no) { return F.task(no).StartTime.ToString(); }

        private static string endOf(int no) { return F.task(no).EndTime.ToString(); }

        [Fact]
        public void startTakesTheGivenTimeOrTheDaysLastEnd()
        {
            int a = F.addTask("開始A @:A D:20240501 C:会議 F:30 P: T:");
            int b = F.addTask("開始B @:A D:20240501 C:会議 F:30 P: T:");
            Assert.Equal("終了しているタスクが無いため、自動設定できません。最初は手動設定してください。", F.answerOf("start " + b));
            Assert.Equal("タスク " + a + " をスタートします。", F.answerOf("start " + a + " 09:00"));
            Assert.Equal("09:00", startOf(a));
            Assert.Equal("タスク " + a + " を終了します。", F.answerOf("end " + a + " 10:30", ""));
            Assert.Equal("10:30", endOf(a));
            Assert.Equal("タスク " + b + " をスタートします。", F.answerOf("start " + b));
            Assert.Equal("10:30", startOf(b));

            Assert.Equal("対象タスクがありません。", F.answerOf("start 99999"));
            Assert.Equal("対象タスクがありません。", F.answerOf("start 99999 09:00"));
            Assert.Equal("コマンドの引数が正しくありません。", F.answerOf("start " + a + " soon"));
        }

        [Fact]
        public void startOpensTheTasksFile()
        {
            string marker = Path.GetFullPath("opened.txt");
            string script = Path.GetFullPath("open.sh");
            File.WriteAllText(script, "#!/bin/sh\necho opened > '" + marker + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            int no = F.addTask("ファイル @:A D:20240502 C:会議 F:30 P: T:");
            TaskDataAccessor.getObject.updatePathText(no, script);

            F.answerOf("start " + no + " 09:00");
            for (int i = 0; i < 50 && !File.Exists(marker); i++) Thread.Sleep(100);
            Assert.True(File.Exists(marker));
        }

        [Fact]
        public void endAsksBeforeOverwritingAndKeepsTheComment()
        {
            int no = F.addTask("終了 @:B D:20240503 C:会議 F:30 P: T:");
            Assert.Equal("このタスクは開始されていません。startコマンドで開始してから終了してください。", F.answerOf("end " + no));
            F.answerOf("start " + no + " 13:00");
            F.answerOf("end " + no + " 13:40", "おつかれ");
            Assert.Equal("おつかれ", CommentDataAccessor.getObject.getComment(F.task(no).TaskID).Single().Comment);

            Assert.Equal("処理を中断しました。", F.answerOf("end " + no + " 14:00", "No"));
            Assert.Equal("13:40", endOf(no));
            F.answerOf("end " + no + " 14:00", "Yes", "");
            Assert.Equal("14:00", endOf(no));
            Assert.Equal("対象タスクがありません。", F.answerOf("end 99999"));
        }

        [Fact]
        public void endOfARepeatingTaskAddsTheNextOneDaysAfterItsDate()
        {
            int no = F.addTask("定例 @:A D:20240504 C:会議 F:30 P:weekly T:r");
            F.answerOf("repeat " + no + " 7");
            F.answerOf("start " + no + " 09:00");
            Assert.Equal("タスク " + no + " を終了します。次回は05/11です。", F.answerOf("end " + no + " 09:30", "", "7"));
            TaskData next = TaskDataAccessor.getObject.getDailyTaskList(new DateComponent("20240511")).Single(t => t.Contents == "定例");
            Assert.Equal(7, next.IsRepeat);
            Assert.False(next.StartTime.IsValid);
            Assert.Equal("weekly", next.Project);

            F.answerOf("clear " + next.SortID);
            F.answerOf("start " + next.SortID + " 09:00");
            F.answerOf("end " + next.SortID + " 09:30", "", "0");
            Assert.Empty(TaskDataAccessor.getObject.getDailyTaskList(new DateComponent("20240518")));

            // An answer that is no number adds no next one either.
            F.answerOf("clear " + next.SortID);
            F.answerOf("start " + next.SortID + " 09:00");
            Assert.DoesNotContain("エラー", F.type("end " + next.SortID + " 09:30", "", "x"));
            Assert.True(F.task(next.SortID).EndTime.IsValid);
            Assert.Empty(TaskDataAccessor.getObject.getDailyTaskList(new DateComponent("20240518")));
        }

        [Fact]
        public void checkStartsAndEndsAtOnce()
        {
            int a = F.addTask("確認A @:C D:20240505 C:事務 F:10 P: T:");
            int b = F.addTask("確認B @:C D:20240505 C:事務 F:10 P: T:");
            Assert.Equal("終了しているタスクが無いため、自動設定できません。最初は時刻を手動設定してください。", F.answerOf("check " + b));
            Assert.Equal("タスク " + a + " をチェック完了しました。", F.answerOf("check " + a + " 15:10", ""));
            Assert.Equal("15:10", startOf(a));
            Assert.Equal("15:10", endOf(a));
            F.answerOf("check " + b, "");
            Assert.Equal("15:10", startOf(b));
            Assert.Equal("15:10", endOf(b));
            Assert.Equal("対象タスクがありません。", F.answerOf("check 99999"));
            Assert.Equal("対象タスクがありません。", F.answerOf("check 99999 09:00"));
        }

        [Fact]
        public void reportFillsAMissingStartFromTheDaysLastEnd()
        {
            int a = F.addTask("報告A @:A D:20240506 C:事務 F:10 P: T:");
            int b = F.addTask("報告B @:A D:20240506 C:事務 F:10 P: T:");
            F.answerOf("check " + a + " 09:40", "");
            Assert.Equal("タスク " + b + " を終了します。", F.answerOf("report " + b + " 10:05", ""));
            Assert.Equal("09:40", startOf(b));
            Assert.Equal("10:05", endOf(b));
            Assert.Equal("対象タスクがありません。", F.answerOf("report 99999 10:00"));
        }

        [Fact]
        public void pauseEndsTheTaskAndCarriesTheRestToACopy()
        {
            int no = F.addTask("中断 @:B D:20240507 C:開発 F:60 P:p T:t");
            Assert.Equal("このタスクは開始されていません。startコマンドで開始してから終了してください。", F.answerOf("pause " + no + " 13:25"));
            F.answerOf("start " + no + " 13:00");
            Assert.Equal("タスク " + no + " を中断します。" + Environment.NewLine, F.Dispatcher.dispatch("pause " + no + " 13:25"));
            Assert.Equal(25, F.task(no).ForecastMin);
            Assert.Equal("13:25", endOf(no));

            TaskData copy = TaskDataAccessor.getObject.getDailyTaskList(new DateComponent("20240507")).Single(t => t.SortID != no);
            Assert.Equal(35, copy.ForecastMin);
            Assert.False(copy.StartTime.IsValid);
            Assert.Equal("13:25 <中断>を中断 ", CommentDataAccessor.getObject.getComment(copy.TaskID).Single().Comment);
            Assert.Equal("対象タスクがありません。", F.answerOf("pause 99999 13:25"));
        }

        [Fact]
        public void clearRemovesStartAndEnd()
        {
            int no = F.addTask("取消 @:A D:20240508 C:事務 F:10 P: T:");
            F.answerOf("check " + no + " 09:00", "");
            Assert.Equal("タスク " + no + " の実績をクリアしました。", F.answerOf("clear " + no));
            Assert.False(F.task(no).StartTime.IsValid);
            Assert.False(F.task(no).EndTime.IsValid);
            Assert.Equal("対象タスクがありません。", F.answerOf("clear 99999"));
        }

        [Fact]
        public void svcallAddsARunningInterruptAndPwdShowsIt()
        {
            F.resetTasks();
            F.Dispatcher.dispatch("date today");
            string message = F.answerOf("svcall 電話");
            int no = int.Parse(message.Split(' ')[1]);
            Assert.Equal("割り込みタスク " + no + " を追加しました。", message);
            TaskData call = F.task(no);
            Assert.Equal("- 電話", call.Contents);
            Assert.Equal("!!", call.Tags);
            Assert.Equal(DateTime.Today, DateTime.Parse(call.DoDate.getDateString("yyyy-MM-dd")));
            Assert.True(call.StartTime.IsValid);
            Assert.False(call.EndTime.IsValid);
            string pwd = F.type("pwd");
            Assert.Contains("現在実施中のタスクは以下のとおりです。", pwd);
            Assert.Contains(no + "  - 電話", pwd);

            F.answerOf("end " + no + " 00:01", "");
            message = F.answerOf("svendcall");
            no = int.Parse(message.Split(' ')[1]);
            Assert.Equal("- 割り込み作業 -", F.task(no).Contents);
            Assert.Equal("00:01", startOf(no));
            Assert.True(F.task(no).EndTime.IsValid);
        }
    }
}
