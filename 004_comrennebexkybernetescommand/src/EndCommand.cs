/*
 * Ends a started task at the argument's EndTime. It rejects unknown tasks, declines with a message
 * when the task was never started, and asks before overwriting an existing end time. After endTask
 * succeeds, it asks for an optional comment and, for a repeating task, for a day interval. A valid
 * interval inserts a copy with the later date under new IDs. turnMessage returns whatever message
 * execute left.
 */
using System.Windows.Forms;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.view;

namespace com.rennebex.kybernetes.command {
    class EndCommand : AbCommand {

        string message;
        EndCommandArg param;

        protected override bool execute() {

            param = (EndCommandArg)this.argument;
            TaskData target = TaskDataAccessor.getObject.getTask(param.sortID);
            if (target == null) {
                errorType = ErrorType.Data;
                return false;
            }

            // An unstarted task returns true rather than false, with guidance in the message
            // field. turnMessage returns that text, while turnErrorMessage would ignore it.
            if (target.StartTime == null || (target.StartTime != null && !target.StartTime.IsValid)) {
                message = "このタスクは開始されていません。startコマンドで開始してから終了してください。";
                return true;
            }

            if (target.EndTime != null && target.EndTime.IsValid) {
                // Declining the dialog also returns true with the interruption message, leaving
                // the end time unchanged.
                if (!YesNoDialog.show("本タスクは既に終了しています。終了時間を更新しますか？")) {
                    message = "処理を中断しました。";
                    return true;
                }
            }

            if (TaskDataAccessor.getObject.endTask(param.sortID, param.EndTime)) {

                // コメント追記
                string comment = form.showInputBox("お疲れ様でした。本タスクへのコメントをどうぞ。", ImeMode.Hiragana);
                if (!string.IsNullOrEmpty(comment)) {

                    CommentData newComment = new CommentData();
                    newComment.TaskID = target.TaskID;
                    newComment.Comment = comment;

                    CommentDataAccessor.getObject.insertComment(newComment);
                }

                // 次の繰り返しのタスクの登録
                if (TaskDataAccessor.getObject.isRepeatTask(param.sortID)) {
                    // "0", a blank or non-numeric entry, or a cancel ends the task with no next one.
                    string repeatIntervalStr = form.showInputBox("次回は何日後ですか？0の場合は繰り返しません。", "1");
                    int repeatInterval;
                    // The target object itself is reused for the next occurrence: its DoDate moves
                    // by the interval and its IDs are replaced, so afterwards the variable no
                    // longer describes the ended task. Example: input "3" inserts a copy dated
                    // three days later.
                    if (repeatIntervalStr != "0" && int.TryParse(repeatIntervalStr, out repeatInterval)) {
                        target.DoDate.addDate(repeatInterval);
                        target.TaskID = TaskDataAccessor.getObject.getMaxTaskID();
                        target.SortID = TaskDataAccessor.getObject.getMaxSortID();
                        TaskDataAccessor.getObject.insertTask(target);
                        TaskDataAccessor.getObject.setRepeatTask(target.SortID, true);
                        message = "タスク " + param.sortID + " を終了します。次回は" + target.DoDate.getDateString() + "です。";
                        return true;
                    }

                }

                message = "タスク " + param.sortID + " を終了します。";
                return true;
            } else {
                return false;
            }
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
    }
}
