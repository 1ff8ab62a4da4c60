using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using F = Kybernetes.Tests.ProgramFixture;

namespace Kybernetes.Tests
{
    public class FileCommandTest
    {
        [Fact]
        public void templateAddsTheChosenTemplateThroughAdd()
        {
            F.resetTasks();
            int no = F.addTask("定型作業 @:A D:20240601 C:会議 F:25 P:tp T:tt");
            Assert.Equal("タスク'定型作業'をテンプレートに設定しました。", F.answerOf("addtemplate " + no));
            Assert.Equal("定型作業", TemplateDataAccessor.getObject.getAllTemplate().Single().Contents);
            Assert.Equal("対象タスクがありません。", F.answerOf("addtemplate 99999"));

            string[] lines = F.type("template", "0", "20240602", "b").Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal("処理が完了しました。", lines[1]);
            int copy = int.Parse(lines[2].Substring("タスクNo.".Length, lines[2].IndexOf('「') - "タスクNo.".Length));
            TaskData task = F.task(copy);
            Assert.Equal("定型作業", task.Contents);
            Assert.Equal("2024/06/02", task.DoDate.getDateString("yyyy/MM/dd"));
            Assert.Equal("B", task.TimeArea);
            Assert.Equal(1, task.CategID);
            Assert.Equal(25, task.ForecastMin);
            Assert.Equal("tp", task.Project);
            Assert.Equal("tt", task.Tags);
            Assert.Equal("処理が完了しました。", F.answerOf("template", new string[] { null }));
        }

        [Fact]
        public void expWritesEveryTaskAsShiftJisCsv()
        {
            int no = F.addTask("出力,確認 @:A D:20240603 C:事務 F:30 P:ex T:a,b");
            string path = Path.GetFullPath("export.csv");
            File.Delete(path);
            Assert.Equal("出力しました。", F.answerOf("exp", path));
            string[] lines = File.ReadAllLines(path, Encoding.GetEncoding("shift_jis"));
            Assert.Equal(TaskData.CSVHeader, lines[0]);
            Assert.Contains("06/03,月,A," + no + ",事務,出力,確認,0.5,30,0,,,ex,a|b,", lines);
        }

        [Fact]
        public void dmpCopiesTheTaskDatabase()
        {
            string path = Path.GetFullPath("dump.db");
            File.Delete(path);
            Assert.Equal("DBのエクスポートに成功しました。", F.answerOf("dmp", path));
            Assert.Equal(File.ReadAllBytes("user.db"), File.ReadAllBytes(path));
        }

        [Fact]
        public void batchRunsEachLineWithItsArguments()
        {
            File.WriteAllText("set.kysh", "date %1\ntoday\n", Encoding.GetEncoding("shift_jis"));
            string output = F.type("batch set.kysh 20240604");
            Assert.Contains("現在の日付を 06/04 に変更しました。" + Environment.NewLine + "現在の設定日時は 2024 / 06 / 04(火) です。", output);
            Assert.EndsWith("バッチ処理が完了しました。" + Environment.NewLine + "> ", output);
            Assert.Contains("現在の設定日時は", F.type("batch"));

            Assert.Equal("処理途中でエラーが発生しました。", F.answerOf("batch set.kysh"));
            Assert.Equal("エラーが発生しました。", F.answerOf("batch missing.kysh"));
            Assert.Equal("処理をキャンセルしました。", F.answerOf("batch -s", new string[] { null }));
            F.Dispatcher.dispatch("date today");
        }

        [Fact]
        public void beditOpensBatchKyshInNotepad()
        {
            string bin = Path.GetFullPath("fakebin");
            Directory.CreateDirectory(bin);
            File.WriteAllText(bin + "/notepad.exe", "#!/bin/sh\necho \"$@\" > '" + bin + "/args'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + bin + "/notepad.exe").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                Assert.Equal("処理が完了しました。", F.answerOf("bedit"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            for (int i = 0; i < 50 && !File.Exists(bin + "/args"); i++) System.Threading.Thread.Sleep(100);
            Assert.Equal("batch.kysh", File.ReadAllText(bin + "/args").Trim());
        }
    }
}
