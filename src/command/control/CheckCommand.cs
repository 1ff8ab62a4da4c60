using System;

using System.Windows.Forms;

using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.view;

namespace com.rennebex.kybernetes.command.control
{
    /// <summary>
    /// Checking records both start and end of the task at the same time, then asks for an optional
    /// comment.
    /// </summary>
    class CheckCommand : EndCommand
    {
        private CheckCommandArg param;
        protected override Boolean execute()
        {
            TaskDataAccessor accessor = TaskDataAccessor.getObject;


            param = (CheckCommandArg)this.argument;

            // 指示番号検索
            TaskData task = accessor.getTask(param.sortID);

            // Auto mode takes the time from getNextStartTime for the task's date. Without a valid
            // time it fails with a message asking for a manual time first.
            if (param.AutoMode)
            {
                if (task != null)
                {
                    TimeComponent endTime = accessor.getNextStartTime(task.DoDate);
                    // 自動時刻判定の時、タスクが無いならエラーをだす
                    if ((endTime != null) && (endTime.IsValid))
                    {
                        if (accessor.startTask(task.SortID, endTime))
                        {
                            //end処理実行
                            if (accessor.endTask(task.SortID, endTime))
                            {
                                // The prompt appears only after end succeeds. Empty or cancelled
                                // input adds no comment.
                                string input = form.showInputBox("本タスクへのコメントをどうぞ。",
                                                                           ImeMode.Hiragana);
                                if (string.IsNullOrEmpty(input) == false)
                                {
                                    CommentData data = new CommentData();
                                    data.TaskID = task.TaskID;
                                    data.Comment = input;
                                    CommentDataAccessor.getObject.insertComment(data);
                                }

                                // A repeat task is handed to repeatCheck, and its result becomes
                                // the command result.
                                if (accessor.isRepeatTask(param.sortID))
                                {
                                    return this.repeatCheck(task, param.sortID);
                                }

                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        message = "終了しているタスクが無いため、自動設定できません。最初は時刻を手動設定してください。";
                        return false;
                    }
                }
                else
                {
                    // A missing task in auto mode is reported as DataNotFound.
                    this.errorType = ErrorType.DataNotFound;
                    return false;
                }
            }
            else
            {
                // Manual mode uses the time given with the command. The task fetched above is used
                // only for its TaskID when a comment is saved, and must exist.
                if (task == null)
                {
                    this.errorType = ErrorType.DataNotFound;
                    return false;
                }
                if (accessor.startTask(param.sortID, param.reportTime))
                {
                    //end処理実行
                    if (accessor.endTask(param.sortID, param.reportTime))
                    {

                        string input = form.showInputBox("本タスクへのコメントをどうぞ。",
                                                                    ImeMode.Hiragana);

                        if (string.IsNullOrEmpty(input) == false)
                        {
                            CommentData data = new CommentData();
                            data.TaskID = task.TaskID;
                            data.Comment = input;
                            CommentDataAccessor.getObject.insertComment(data);
                        }

                        if (accessor.isRepeatTask(param.sortID))
                        {
                            return this.repeatCheck(task, param.sortID);
                        }

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }


        }

        /// <summary>
        /// param is assigned in execute, so this must only be called after execute has run.
        /// </summary>
        protected override String turnMessage()
        {
            return "タスク " + param.sortID + " をチェック完了しました。";
        }

        protected override String turnErrorMessage()
        {
            // A message set during execute takes precedence over the default error text.
            if (String.IsNullOrEmpty(this.message))
            {
                return DefaultErrorMessage;
            }
            else
            {
                return this.message;
            }
        }
    }
}
