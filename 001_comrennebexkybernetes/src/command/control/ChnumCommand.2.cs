/*
 * Moves a task to a new sort number. execute reads the current and target numbers from
 * ChnumCommandArg and fetches the task by its current number with getTask. It then passes the
 * task's TaskID, not its sort number, to changeNumber together with the new number, and that
 * call's result is the command's outcome. The two fields keep both numbers so turnMessage can
 * report the change after execute has run.
 */
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.connection;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.Control
{
    class ChnumCommand : AbCommand
    {
        private int before;
        private int next;

        protected override bool execute()
        {
            var param = (ChnumCommandArg)this.argument;

            this.before = param.sortID;
            this.next = param.nextSortID;

            TaskData data = TaskDataAccessor.getObject.getTask(before);
            // A missing task is reported as noData and changeNumber is never called.
            if (data == null)
            {
                this.errorType = ErrorType.noData;
                return false;
            }

            return TaskDataAccessor.getObject.changeNumber(data.TaskID, next);
        }

        protected override string turnMessage()
        {
            return "タスク番号 " + this.before + " を "
                        + this.next + " に変更しました。";
        }

        protected override string turnErrorMessage()
        {
            return this.DefaultErrorMessage;
        }

        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }
    }
}
