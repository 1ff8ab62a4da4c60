/*
 * Renumbers a task. It looks the task up by its current sortID and fails with DataNotFound if it
 * is absent. Otherwise it passes the TaskID and the new number to changeNumber and returns that
 * call's result.
 */
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.Control {
    class ChnumCommand : AbCommand {

        /// <summary>
        /// Both numbers are kept in fields so turnMessage can report the change after execute.
        /// </summary>
        int before;
        int next;

        protected override bool execute() {
            ChnumCommandArg param = (ChnumCommandArg)this.argument;
            before = param.sortID;
            next = param.nextSortID;

            TaskData target = TaskDataAccessor.getObject.getTask(before);

            if (target == null) {
                errorType = ErrorType.DataNotFound;
                return false;
            }

            return TaskDataAccessor.getObject.changeNumber(target.TaskID, next);
        }

        protected override string turnMessage() {
            return "タスク番号 " + before + " を " + next + " に変更しました。";
        }

        protected override string turnErrorMessage() {
            return DefaultErrorMessage;
        }

        protected override string turnSplitErrorMessage() {
            return DefaultSplitErrorMessage;
        }
    }
}
