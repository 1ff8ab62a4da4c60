/*
 * Records a task as both started and ended at one time, checking it off in one step. In auto mode
 * the time comes from getNextStartTime for the task's DoDate, and otherwise it comes from the
 * argument's reportTime. After a successful start and end, the user is asked for an optional
 * comment, which is stored against the task's TaskID. repeatCheck may then insert the next
 * occurrence of a repeating task. The param field is set in execute and read by turnMessage and
 * repeatCheck, so execute must run first.
 */
using System.Windows.Forms;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.Control {
    class CheckCommand : AbCommand {
        CheckCommandArg param;
        /// <summary>
        /// Holds either the auto-mode error text for a missing start time or the next-date text set
        /// by repeatCheck. turnErrorMessage falls back to the default when it is empty, and
        /// turnMessage does not read it.
        /// </summary>
        string message;

        protected override bool execute() {

            TaskDataAccessor accObject = TaskDataAccessor.getObject;

            param = (CheckCommandArg)this.argument;
            // The task is looked up in both modes, since the comment and repeat steps need its
            // TaskID and DoDate even though the manual path passes sortID directly.
            TaskData ActiveTask = accObject.getTask(param.sortID);
            if (param.AutoMode) {
                if (ActiveTask != null) {
                    TimeComponent startTime = accObject.getNextStartTime(ActiveTask.DoDate);
                    if (startTime != null && startTime.IsValid) {
                        if (accObject.startTask(ActiveTask.SortID, startTime)) {
                            // If ending fails after starting succeeded, the check fails.
                            if (accObject.endTask(ActiveTask.SortID, startTime)) {
                                // コメント追記
                                string comment = form.showInputBox("本タスクへのコメントをどうぞ。", ImeMode.Hiragana);
                                // A null or empty entry skips storing a comment and does not
                                // change the result.
                                if (!string.IsNullOrEmpty(comment)) {

                                    CommentData newComment = new CommentData();
                                    newComment.TaskID = ActiveTask.TaskID;
                                    newComment.Comment = comment;

                                    CommentDataAccessor.getObject.insertComment(newComment);
                                }

                                return repeatCheck(ActiveTask);
                            } else {
                                return false;
                            }
                        } else {
                            return false;
                        }
                    } else {
                        message = "終了しているタスクが無いため、自動設定できません。最初は時刻を手動設定してください。";
                        return false;
                    }
                } else {
                    errorType = ErrorType.Data;
                    return false;
                }
            } else {
                if (accObject.startTask(param.sortID, param.reportTime)) {
                    if (accObject.endTask(param.sortID, param.reportTime)) {
                        // コメント追記
                        string comment = form.showInputBox("本タスクへのコメントをどうぞ。", ImeMode.Hiragana);
                        if (!string.IsNullOrEmpty(comment)) {

                            CommentData newComment = new CommentData();
                            newComment.TaskID = ActiveTask.TaskID;
                            newComment.Comment = comment;

                            CommentDataAccessor.getObject.insertComment(newComment);
                        }

                        return repeatCheck(ActiveTask);
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            }
        }

        protected override string turnMessage() {
            return "タスク " + param.sortID + " をチェック完了しました。";
        }
        protected override string turnErrorMessage() {
            if (string.IsNullOrEmpty(message)) {
                return DefaultErrorMessage;
            } else {
                return message;
            }
        }
        protected override string turnSplitErrorMessage() {
            return DefaultSplitErrorMessage;
        }
        /// <summary>
        /// Offers to insert the next occurrence when sortID is a repeating task. It reuses the
        /// given TaskData object: DoDate moves forward by the entered day count, and TaskID and
        /// SortID are replaced from getMaxTaskID and getMaxSortID before insertion. The new row is
        /// then flagged as repeating. Every path returns true. Example: input 7 on a task dated the
        /// 10th inserts one dated the 17th.
        /// </summary>
        private bool repeatCheck(TaskData _newData) {
            if (TaskDataAccessor.getObject.isRepeatTask(param.sortID)) {
                // "0", a blank or non-numeric entry, or a cancel skips repetition.
                string repeatIntervalStr = form.showInputBox("次回は何日後ですか？0の場合は繰り返しません。", "1");
                int repeatInterval;
                if (repeatIntervalStr != "0" && int.TryParse(repeatIntervalStr, out repeatInterval)) {
                    _newData.DoDate.addDate(repeatInterval);
                    _newData.TaskID = TaskDataAccessor.getObject.getMaxTaskID();
                    _newData.SortID = TaskDataAccessor.getObject.getMaxSortID();
                    TaskDataAccessor.getObject.insertTask(_newData);
                    TaskDataAccessor.getObject.setRepeatTask(_newData.SortID, true);
                    message = "タスク " + param.sortID + " を終了します。次回は" + _newData.DoDate.getDateString() + "です。";
                    return true;
                } else {
                    return true;
                }
            } else {
                return true;
            }
        }
    }

}
