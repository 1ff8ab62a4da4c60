/*
 * Turns a task's repeat flag on or off. execute checks that the argument names existing data, then
 * passes the task number and the flag to setRepeatTask, whose result becomes the command's result.
 * The argument is kept in a field because turnMessage chooses its text from isRepeat.
 */
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command
{
    class RepeatCommand : AbCommand
    {

        private RepeatCommandArg param;

        protected override bool execute()
        {
            this.param = (RepeatCommandArg)this.argument;

            if (this.param.dataExists() == false)
            {
                // A missing task is reported as a selection failure with the default error text.
                this.errorType = ErrorType.SELECTION_FAIL;
                return false;
            }

            TaskDataAccessor taskAccesor = TaskDataAccessor.getObject;

            return taskAccesor.setRepeatTask(param.sortID, param.isRepeat);

        }

        //-----------------------------------------------------------------
        protected override string turnMessage()
        {
            if (param.isRepeat)
            {
                return "タスク " + param.sortID + " をリピート対象としました。";
            }
            else
            {
                return "タスク " + param.sortID + " をリピート対象から外しました。";
            }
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
