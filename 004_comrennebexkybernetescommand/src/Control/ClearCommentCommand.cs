/*
 * Deletes comments either for one date or for one task, depending on which field the argument
 * filled. A date takes priority; otherwise a nonzero SortID is resolved to its TaskID before that
 * task's comments are deleted. On success the message field holds the text turnMessage returns.
 */
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.Control {
    class ClearCommentCommand : AbCommand {
        string message;
        protected override bool execute() {
            ClearCommentCommandArg param = (ClearCommentCommandArg)this.argument;

            if (param.delDate != null) {
                if (CommentDataAccessor.getObject.deleteDailyComment(param.delDate)) {
                    message = param.delDate.getDateString() + "のコメントを削除しました。";
                    return true;
                } else {
                    return false;
                }
            } else if (param.SortID != 0) {
                TaskData targetTask = TaskDataAccessor.getObject.getTask(param.SortID);
                if (targetTask != null) {
                    if (CommentDataAccessor.getObject.deleteTaskComment(targetTask.TaskID)) {
                        message = "タスクNo." + param.SortID + " のコメントを削除しました";
                        return true;
                    } else {
                        return false;
                    }
                } else {
                    this.errorType = ErrorType.Data;
                    return false;
                }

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
