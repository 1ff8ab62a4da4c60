/*
 * Starts the task identified by sortID, either at the argument's StartTime or, in auto mode, at
 * the time getNextStartTime returns for the task's DoDate. execute stores param because
 * turnMessage reads its sortID.
 */
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command {
    class StartCommand : AbCommand {
        StartCommandArg param;
        string message;

        protected override bool execute() {

            TaskDataAccessor accObject = TaskDataAccessor.getObject;

            param = (StartCommandArg)this.argument;

            if (param.AutoMode) {
                TaskData ActiveTask = accObject.getTask(param.sortID);
                if (ActiveTask != null) {
                    TimeComponent startTime = accObject.getNextStartTime(ActiveTask.DoDate);
                    // Auto mode needs a valid earlier time for that date. When none exists, the
                    // message field carries guidance that turnErrorMessage returns instead of the
                    // default.
                    if (startTime != null && startTime.IsValid) {
                        return accObject.startTask(ActiveTask.SortID, startTime);
                    } else {
                        message = "終了しているタスクが無いため、自動設定できません。最初は手動設定してください。";
                        return false;
                    }
                } else {
                    errorType = ErrorType.Data;
                    return false;
                }
            } else {
                // Manual mode does not look the task up first, so an unknown sortID is left to
                // startTask's result.
                return accObject.startTask(param.sortID, param.StartTime);
            }
        }
        protected override string turnMessage() {
            return "タスク " + param.sortID + " をスタートします。";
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
    }
}
