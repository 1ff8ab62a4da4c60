/*
 * Moves a task to another area. execute first checks that the parsed argument refers to existing
 * data. It then passes the argument's task number and new area to TaskDataAccessor.changeArea, and
 * that call's result becomes the command's result. turnMessage builds the confirmation from the
 * same argument.
 */
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.Control
{
    class ChAreaCommand : AbCommand
    {

        private ChAreaCommandArg param;
        protected override bool execute()
        {
            // Kept in a field because turnMessage reads sortID and nextTimeArea after execute has
            // run.
            this.param = (ChAreaCommandArg)this.argument;

            // A missing task is reported as a selection failure with the default error text.
            if (param.dataExists() == false)
            {
                this.errorType = ErrorType.SELECTION_FAIL;
                return false;
            }

            return TaskDataAccessor.getObject.changeArea(param.sortID, param.nextTimeArea);
        }

        //-----------------------------------------------------------------
        protected override string turnMessage()
        {
            return "タスク" + param.sortID + " をエリア" + param.nextTimeArea + "に変更しました。";
        }

        //-----------------------------------------------------------------
        protected override string turnErrorMessage()
        {
            return this.DefaultErrorMessage;
        }

        //-----------------------------------------------------------------
        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }
    }
}
