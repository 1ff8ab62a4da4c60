/*
 * Marks a task, found by its sort ID, as finished at the parsed report time, then runs follow-up
 * prompts. A task not yet started is first started at the next start time for its do date; a task
 * already ended needs confirmation before its end time is overwritten. After a successful end the
 * user may leave a comment, and a repeat task can be copied forward by a chosen number of days.
 */
using System.Windows.Forms;

using com.rennebex.kybernetes.command;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.Control
{
    class ReportCommand : AbCommand
    {
        string message;
        ReportCommandArg param;
        protected override bool execute()
        {
            param = (ReportCommandArg)argument;

            //報告対象の存在確認
            TaskData taskData = TaskDataAccessor.getObject.getTask(param.sortID);
            if (taskData == null)
            {
                errorType = ErrorType.NoSuchIndex;
                return false;
            }

            /***********
             * 開始時間
             * ********/
            if (taskData.StartTime == null || !taskData.StartTime.IsValid)
            {
                // The checks below use taskData as it was loaded before this call; it is not
                // reloaded.
                TaskDataAccessor.getObject.startTask(taskData.SortID, TaskDataAccessor.getObject.getNextStartTime(taskData.DoDate));
            }

            /**************
             * 確認ダイアログ
             * *************/
            //終了後に再度終了しようとしていないか？
            if (taskData.EndTime != null
                && taskData.EndTime.IsValid
                && !view.YesNoDialog.show("本タスクは既に終了しています。終了時間を更新しますか？"))
            {
                // Declining the overwrite is not an error: true is returned with the abort message
                // and endTask is never called.
                message = "処理を中断しました。";
                return true;
            }

            /************
             * 終了処理
             * **********/
            if (TaskDataAccessor.getObject.endTask(param.sortID, param.reportTime))
            {
                /**********
                 * コメント入力
                 * ********/
                string comment = form.showInputBox("お疲れ様でした。本タスクへのコメントをどうぞ。",ImeMode.Hiragana);

                // An empty input stores no comment; the task stays ended either way.
                if (!string.IsNullOrEmpty(comment))
                {
                    CommentData data = new CommentData();
                    data.TaskID = taskData.TaskID;
                    data.Comment = comment;

                    CommentDataAccessor.getObject.insertComment(data);
                }

                /******
                 * リピート処理
                 * ***/
                if (TaskDataAccessor.getObject.isRepeatTask(param.sortID))
                {
                    // The box is prefilled with "1", so accepting it repeats the task one day
                    // later.
                    string day = form.showInputBox("次回は何日後ですか？0の場合は繰り返しません。", "1");
                    // Empty input, "0" or text that is no number means no repeat.
                    int dayCount;
                    if (!string.IsNullOrEmpty(day) && day != "0" && int.TryParse(day, out dayCount))
                    {
                        // The loaded task is reused for the copy: its do date moves by the entered
                        // days, it gets new TaskID and SortID values, and the repeat flag is set
                        // on the new sort ID so the copy is also a repeat task. A text such as
                        // "00" passes the "0" check and moves the date by zero days.
                        taskData.DoDate.addDate(dayCount);
                        taskData.TaskID = TaskDataAccessor.getObject.getMaxTaskID();
                        taskData.SortID = TaskDataAccessor.getObject.getMaxSortID();

                        TaskDataAccessor.getObject.insertTask(taskData);
                        TaskDataAccessor.getObject.setRepeatTask(taskData.SortID, true);

                        message = "タスク " + param.sortID + " を終了します。次回は" + taskData.DoDate.getDateString() + "です。";
                        return true;
                    }
                }

                message = "タスク " + param.sortID + " を終了します。";
                return true;
            }
            return false;
        }

        protected override string turnMessage()
        {
            return message;
        }

        protected override string turnErrorMessage()
        {
            return DefaultErrorMessage;
        }

        protected override string turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }
    }
}
