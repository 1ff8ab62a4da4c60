using System;
using System.Windows.Forms;
using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.view;

namespace com.rennebex.kybernetes.command.control {
    /// <summary>
    /// Ends a started task by its sort number and stores an optional comment. For repeat tasks it
    /// may also insert the next occurrence.
    /// </summary>
    class EndCommand : AbCommand {
        protected string message;
        private EndCommandArg param; 
        protected override bool execute() {
            this.param = (EndCommandArg)this.argument;
            TaskDataAccessor da = TaskDataAccessor.getObject;
            
            TaskData targetTask = da.getTask(param.sortID);
            if (targetTask == null) {
                this.errorType = ErrorType.DataNotFound;
                return false;
            }

            // A task that was never started is reported as a message and returns true, not as an
            // error.
            if (targetTask.StartTime == null || ! targetTask.StartTime.IsValid) {
                this.message = "このタスクは開始されていません。startコマンドで開始してから終了してください。";
                return true;
            }

            // Asks before overwriting an end time. Declining also returns true.
            if (targetTask.EndTime != null  && targetTask.EndTime.IsValid) {
                if (!YesNoDialog.show("本タスクは既に終了しています。終了時間を更新しますか？")) {
                    this.message = "処理を中断しました。";
                    return true;
                }
            }

            if (da.endTask(param.sortID, param.EndTime)) {
                // The comment prompt appears only after endTask succeeds. An empty or cancelled
                // answer stores no comment. Comments are keyed by TaskID, not by sort number.
                string comment = form.showInputBox("お疲れ様でした。本タスクへのコメントをどうぞ。", ImeMode.Hiragana);
                if (!String.IsNullOrEmpty(comment)) {
                    CommentData comData = new CommentData();
                    comData.TaskID = targetTask.TaskID;
                    comData.Comment = comment;
                    CommentDataAccessor.getObject.insertComment(comData);
                }

                if (da.isRepeatTask(param.sortID)) {
                    return this.repeatCheck(targetTask, param.sortID);
                }
                else {
                    this.message = "タスク " + param.sortID + " を終了します。";
                    return true;
                }
            }
            else return false;
        }

        protected override string turnMessage() {
            return message;
        }

        protected override string turnErrorMessage() {
            return DefaultErrorMessage;
        }

        protected override string turnSplitErrorMessage() {
            return DefaultSplitErrorMessage;
        }

        /// <summary>
        /// IsRepeat 0 means the task does not repeat. The stored IsRepeat value is offered as the
        /// default number of days. The same TaskData is given new IDs and a later date, so it is
        /// inserted as a new task. It keeps the stored IsRepeat value, not the typed day count.
        /// </summary>
        protected bool repeatCheck(TaskData _newData,int prevSortID) {
            TaskDataAccessor da = TaskDataAccessor.getObject;
            if (_newData.IsRepeat == 0) {
                return true;
            }
            string ans = form.showInputBox("次回は何日後ですか？0の場合は繰り返しません。", _newData.IsRepeat.ToString());
            // An answer of "0", empty or not a number ends the task without a next occurrence.
            int days;
            if (!string.IsNullOrEmpty(ans) && ans!="0" && int.TryParse(ans, out days)) {
                _newData.DoDate.addDate(days);
                _newData.TaskID = da.getMaxTaskID();
                _newData.SortID = da.getMaxSortID();
                da.insertTask(_newData);
                da.setRepeatTask(_newData.SortID, _newData.IsRepeat);
                this.message = "タスク " + prevSortID + " を終了します。次回は" + _newData.DoDate.getDateString() + "です。";
                return true;
            }
            else {
                this.message = "タスク " + prevSortID + " を終了します。";
                return true;
            }
        }
    }
}
