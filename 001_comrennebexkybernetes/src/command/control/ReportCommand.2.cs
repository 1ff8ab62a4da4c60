/*
 * Ends a task at the time given in its argument, starting it first when no valid start time is
 * stored. It then asks for a comment and handles repeat tasks through the repeatCheck inherited
 * from EndCommand. Unlike EndCommand, it does not refuse an unstarted task: the start is filled
 * from the accessor's next start time for the task's do-date. turnMessage shows message, which
 * each successful path sets.
 */
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.view;
using com.rennebex.kybernetes.data.DAO;
using System.Windows.Forms;
using com.rennebex.kybernetes.command.control;

namespace com.rennebex.kybernetes.command.Control
{
    class ReportCommand : EndCommand
    {

        private ReportCommandArg param;

        protected override bool execute()
        {
            param = (ReportCommandArg)this.argument;
            TaskDataAccessor taskAccessor = TaskDataAccessor.getObject;

            TaskData targetTask = taskAccessor.getTask(param.sortID);
            if (targetTask == null)
            {
                // A missing task reports DataNotFound, where EndCommand reports SELECTION_FAIL.
                this.errorType = ErrorType.DataNotFound;
                return false;
            }

            // The result of the automatic startTask is not checked, and endTask below runs either
            // way.
            if (targetTask.StartTime == null || targetTask.StartTime.IsValid == false)
            {
                //starttimeを入力していない場合、自動入力
                taskAccessor.startTask(targetTask.SortID, taskAccessor.getNextStartTime(targetTask.DoDate));
            }

            // Declining the overwrite still returns true, so the cancel notice is shown through
            // turnMessage rather than as an error.
            if (targetTask.EndTime != null && targetTask.EndTime.IsValid)
            {
                //既に終了している場合。再終了か否かの確認。
                if (YesNoDialog.show("本タスクは既に終了しています。終了時間を更新しますか？") == false)
                {
                    this.message = "処理を中断しました。";
                    return true;
                }
            }

            //endtimeをUpdateする
            if (taskAccessor.endTask(param.sortID, param.reportTime))
            {
                //一言メモを取る
                string comment = form.showInputBox("お疲れ様でした。本タスクへのコメントをどうぞ。", ImeMode.Hiragana);
                if (!string.IsNullOrEmpty(comment))
                {
                    CommentData data = new CommentData();
                    data.TaskID = targetTask.TaskID;
                    data.Comment = comment;

                    CommentDataAccessor.getObject.insertComment(data);
                }
            }
            else
            {
                return false;
            }

            //繰り返しタスクであるか確認する。
            if (taskAccessor.isRepeatTask(param.sortID))
            {
                // repeatCheck checks the repeat flag again and sets message on each of its paths.
                return this.repeatCheck(targetTask, param.sortID);
            }
            else
            {
                this.message = "タスク " + param.sortID + " を終了します。";
                return true;
            }
            
        }

        protected override string turnMessage()
        {
            return this.message;
        }
    }
}
