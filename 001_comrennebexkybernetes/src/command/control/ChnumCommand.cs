/*
 * Renumbers a task. execute looks the task up by its current sort number and fails with
 * DataNotFound if none matches; otherwise it passes the task's ID and the new number to
 * changeNumber. Both numbers are kept in fields so that turnMessage can quote them.
 */
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.control
{
    class ChnumCommand : AbCommand
    {
        /// <summary>
        /// Set by execute and read by turnMessage, so the message only holds real numbers after
        /// execute has run.
        /// </summary>
        int before;
        int next;

        protected override bool execute()
        {
            ChnumCommandArg param = (ChnumCommandArg)argument;
            before = param.sortID;
            next = param.nextSortID;

            TaskData target = TaskDataAccessor.getObject.getTask(before);
            if (target == null)
            {
                errorType = ErrorType.DataNotFound;
                return false;
            }
            else
            {
                return TaskDataAccessor.getObject.changeNumber(target.TaskID, next);
            }
        }

        protected override string turnMessage()
        {
            return "タスク番号 " + before + " を " + next + " に変更しました。";
        }
        protected override string turnErrorMessage()
        {
            return DefaultErrorMessage;
        }

        protected override string turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }
    }
}
