/*
 * Records a task as both started and ended at one moment, asks for a comment, and then passes the
 * task to the inherited repeatCheck. In auto mode the moment is the next start time the accessor
 * derives from the task's do-date; otherwise it is the time parsed into the argument. startTask
 * must succeed before endTask is tried. Any failing accessor call returns false without setting a
 * message, so the default error text is shown. The message field comes from EndCommand and is
 * reused here for error text.
 */
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.command.Control
{
    class CheckCommand : EndCommand
    {

        private CheckCommandArg param;
        protected override bool execute()
        {
            TaskDataAccessor taskAccessor = TaskDataAccessor.getObject;
            param = (CheckCommandArg)this.argument;
            // Fetched before the branch because both modes need its TaskID for the comment and
            // pass it to repeatCheck; in auto mode null means the number matched no task.
            TaskData targetTask = taskAccessor.getTask(param.sortID);

            if (param.AutoMode)
            {
                //自動で時刻とるモード
                if (targetTask != null)
                {
                    // Derived from the task's DoDate; a null or invalid result is treated as
                    // having no finished task to count from, and sets the message read by
                    // turnErrorMessage.
                    TimeComponent nextStartTime = taskAccessor.getNextStartTime(targetTask.DoDate);
                    if (nextStartTime != null && nextStartTime.IsValid)
                    {
                        // Start and end receive the same TimeComponent, so the recorded span
                        // begins and ends at that time.
                        if (taskAccessor.startTask(targetTask.SortID, nextStartTime))
                        {
                            if (taskAccessor.endTask(targetTask.SortID, nextStartTime))
                            {
                                //一言メモを取る
                                string comment = form.showInputBox("本タスクへのコメントをどうぞ。", ImeMode.Hiragana);
                                // A null or empty input stores no comment; the check still goes on
                                // to repeatCheck.
                                if (!string.IsNullOrEmpty(comment))
                                {
                                    CommentData data = new CommentData();
                                    data.TaskID = targetTask.TaskID;
                                    data.Comment = comment;

                                    CommentDataAccessor.getObject.insertComment(data);
                                }
                                // repeatCheck returns true on each of its paths, so a completed
                                // check succeeds whether or not a follow-up task is created.
                                return this.repeatCheck(targetTask, param.sortID);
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
                        this.message = "終了しているタスクが無いため、自動設定できません。最初は時刻を手動設定してください。";
                        return false;
                    }
                }
                else
                {
                    this.errorType = ErrorType.SELECTION_FAIL;
                    return false;
                }
            }
            else
            {
                // Manual mode uses param.reportTime for both the start and the end.
                if (taskAccessor.startTask(param.sortID, param.reportTime))
                {
                    if (taskAccessor.endTask(param.sortID, param.reportTime))
                    {
                        //一言メモを取る
                        string comment = form.showInputBox("本タスクへのコメントをどうぞ。", ImeMode.Hiragana);
                        if (!string.IsNullOrEmpty(comment))
                        {
                            CommentData data = new CommentData();
                            data.TaskID = targetTask.TaskID;
                            data.Comment = comment;

                            CommentDataAccessor.getObject.insertComment(data);
                        }
                        return this.repeatCheck(targetTask, param.sortID);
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

        //-----------------------------------------------------------------
        protected override string turnMessage()
        {
            // Fixed text built from the task number; in this class message is read only by
            // turnErrorMessage.
            return "タスク " + param.sortID + " をチェック完了しました。";
        }

        //-----------------------------------------------------------------
        protected override string turnErrorMessage()
        {
            // Falls back to the default text when no step set a message, as happens for the
            // accessor failures above.
            if (string.IsNullOrEmpty(this.message))
            {
                return this.DefaultErrorMessage;
            }
            else
            {
                return this.message;
            }
        }
    }
}
