/*
 * Removes the tags from one task by passing the argument's sort number to clearTagOfTask and
 * returning its result. Unlike the clear command, it makes no existence check of its own, and the
 * success text does not name the task.
 */
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.connection;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.Control
{
    class ClearTagCommand : AbCommand
    {
        protected override bool execute()
        {
            var param = (ClearTagCommandArg)this.argument;

            int sortID = param.sortID;
            return TaskDataAccessor.getObject.clearTagOfTask(sortID);
        }

        protected override string turnMessage()
        {
            return "タグをクリアしました。";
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
