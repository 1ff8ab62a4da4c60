/*
 * Ends a started task at the parsed end time, asks for a comment, and offers to schedule the next
 * occurrence of a repeat task. execute refuses an unstarted task, asks before overwriting an
 * existing end time, and writes the end time before prompting for the comment. repeatCheck is
 * shared with CheckCommand and ReportCommand, which derive from this class. message is protected
 * so that they and repeatCheck can set the text shown afterwards.
 */
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using System.Windows.Forms;
using com.rennebex.kybernetes.view;

namespace com.rennebex.kybernetes.command
{
    class EndCommand : AbCommand
    {
        /// <summary>
        /// Set by execute and repeatCheck and returned by turnMessage; it is left unset on the
        /// paths that return false.
        /// </summary>
        protected string message;
        private EndCommandArg param;

        //-----------------------------------------------------------------
        protected override bool execute()
        {
            param = (EndCommandArg)argument;

            TaskDataAccessor taskAccessor = TaskDataAccessor.getObject;

            TaskData targetTask = taskAccessor.getTask(param.sortID);
            if (targetTask == null)
            {
                errorType = ErrorType.SELECTION_FAIL;
                return false;
            }

            // Returning true with a message reports the refusal as normal output rather than as an
            // error.
            if (targetTask.StartTime == null || targetTask.StartTime.IsValid == false)
            {
                //starttimeを入力していない場合、汎用的なcheckコマンドへと誘導
                this.message = "このタスクは開始されていません。startコマンドで開始してから終了してください。";
                return true;
            }

            if (targetTask.EndTime != null && targetTask.EndTime.IsValid)
            {
                //既に終了している場合。再終了か否かの確認。
                if (YesNoDialog.show("本タスクは既に終了しています。終了時間を更新しますか？") == false)
                {
                    // Declining leaves the stored end time unchanged and still counts as success.
                    this.message = "処理を中断しました。";
                    return true;
                }
            }

            //endtimeをUpdateする
            if (taskAccessor.endTask(param.sortID, param.EndTime))
            {
                //一言メモを取る
                string comment = form.showInputBox("お疲れ様でした。本タスクへのコメントをどうぞ。", ImeMode.Hiragana);
                // A comment is stored only after endTask succeeds and only when the input is
                // non-empty; it is linked to the task by TaskID.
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
                // When endTask fails, the method returns without prompting for a comment, so the
                // default error text is shown.
                return false;
            }

            //繰り返しタスクであるか確認する。
            if (taskAccessor.isRepeatTask(param.sortID))
            {
                return this.repeatCheck(targetTask,param.sortID);
            }
            else
            {
                this.message = "タスク " + param.sortID + " を終了します。";
            }

            return true;
        }

        //-----------------------------------------------------------------
        protected override string turnMessage()
        {
            return this.message;
        }

        //-----------------------------------------------------------------
        protected override string turnErrorMessage()
        {
            return this.DefaultErrorMessage;
        }

        //-----------------------------------------------------------------
        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }

        //-----------------------------------------------------------------
        protected bool repeatCheck(TaskData _newData, int prevSortID)
        {
            // Returns true on every path. For a repeat task it asks for a day offset, with "1" as
            // the default; a non-number or 0 ends the task without a copy. A nonzero number such
            // as 3 moves the given TaskData's DoDate by 3 days and inserts it as a new task.
            TaskDataAccessor taskAccessor = TaskDataAccessor.getObject;

            if (taskAccessor.isRepeatTask(prevSortID))
            {
                string repeatDays = form.showInputBox("次回は何日後ですか？0の場合は繰り返しません。", "1");
                int daysToAdd;
                // Input that is not a number, or 0, ends the task without a follow-up copy.
                if (int.TryParse(repeatDays, out daysToAdd) && daysToAdd != 0)
                {
                    // _newData is changed in place, so the caller's TaskData object now holds the
                    // new date and IDs.
                    _newData.DoDate.addDate(daysToAdd);
                    // The new IDs come from the accessor's maximum-ID queries and are read before
                    // the insert.
                    _newData.TaskID = taskAccessor.getMaxTaskID();
                    _newData.SortID = taskAccessor.getMaxSortID();

                    taskAccessor.insertTask(_newData);
                    // Project and tags are written after the insert, using the new SortID to find
                    // the row.
                    taskAccessor.updateProjectofTask(_newData.SortID, _newData.Project);
                    taskAccessor.updateTagofTask(_newData.SortID, _newData.Tags);

                    // The copy is flagged as a repeat task, so ending it will prompt again.
                    taskAccessor.setRepeatTask(_newData.SortID, true);

                    // Reports the date of the new occurrence as read back from the changed DoDate.
                    this.message = "タスク " + prevSortID + " を終了します。次回は" + _newData.DoDate.getDateString() + "です。";
                    return true;
                }
                else
                {
                    this.message = "タスク " + prevSortID + " を終了します。";
                    return true;
                }
            }
            // Reached when the task has no repeat flag; message is left as the caller set it.
            return true;
        }
    }
}
