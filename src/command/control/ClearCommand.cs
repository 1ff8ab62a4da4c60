/*
 * Clears the recorded start and end of the task given by sortID after the argument's dataExists
 * check. A missing task sets DataNotFound; otherwise clearStartEnd decides the result. sortId is
 * kept for turnMessage.
 */
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.Control {
    class ClearCommand : AbCommand {
        int sortId;
        protected override bool execute() {
            ClearCommandArg param = (ClearCommandArg)this.argument;
            sortId = param.sortID;

            if (!param.dataExists()) {
                errorType = ErrorType.DataNotFound;
                return false;
            }

            return TaskDataAccessor.getObject.clearStartEnd(sortId);
        }
        protected override string turnMessage() {
            return "タスク " + sortId + " の実績をクリアしました。";
        }
        protected override string turnErrorMessage() {
            return DefaultErrorMessage;
        }
        protected override string turnSplitErrorMessage() {
            return DefaultSplitErrorMessage;
        }
    }

}
