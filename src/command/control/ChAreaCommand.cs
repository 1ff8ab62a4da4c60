/*
 * Moves a task to another time area through the accessor and returns its result; param is kept in
 * a field because turnMessage builds its text from it after execute.
 */
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.Control
{
    class ChAreaCommand : AbCommand
    {
        ChAreaCommandArg param;

        protected override bool execute()
        {
            param = (ChAreaCommandArg)argument;

            // Existence is checked first so that a missing task reports DataNotFound rather than a
            // plain failure.
            if (!param.dataExists())
            {
                errorType = ErrorType.DataNotFound;
                return false;
            }

            // A false result from the accessor shows the default error text.
            return TaskDataAccessor.getObject.changeArea(param.sortID, param.nextTimeArea);
        }

        protected override string turnMessage()
        {
            // The message echoes the sort ID and area exactly as parsed.
            return "タスク" + param.sortID + " をエリア" + param.nextTimeArea + "に変更しました。";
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
