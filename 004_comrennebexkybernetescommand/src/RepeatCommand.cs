/*
 * Switches a task's repeat flag on or off after checking through the parsed arguments that the
 * task exists; an unknown task gives NoSuchIndex, otherwise the accessor's result decides success.
 */
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command
{
    class RepeatCommand : AbCommand
    {
        RepeatCommandArg param;

        protected override bool execute()
        {
            param = (RepeatCommandArg)argument;
            if (!param.dataExists())
            {
                errorType = ErrorType.NoSuchIndex;
                return false;
            }

            return TaskDataAccessor.getObject.setRepeatTask(param.sortID, param.isRepeat);
        }
        /// <summary>
        /// Reads the param field that execute assigns, so it only works once execute has run.
        /// </summary>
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
