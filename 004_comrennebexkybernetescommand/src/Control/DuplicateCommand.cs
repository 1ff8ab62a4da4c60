/*
 * Copies an existing task, found by its sort ID, as a new task: the loaded record gets fresh
 * TaskID and SortID values from the accessor's maximum lookups, its ForecastMin is reset to 0, and
 * it is inserted again.
 */
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.Control
{
    class DuplicateCommand : AbCommand
    {
        string message;

        protected override bool execute()
        {
            DuplicateCommandArg param = (DuplicateCommandArg)argument;

            TaskDataAccessor tda = TaskDataAccessor.getObject;
            TaskData data = tda.getTask(param.sortID);

            if (data == null)
            {
                // No task has that sort ID, so nothing is copied and the default error text is
                // returned.
                errorType = ErrorType.NoSuchIndex;
                return false;
            }

            //TaskIDとSortIDを念のため再取得しておく
            data.TaskID = tda.getMaxTaskID();
            data.SortID = tda.getMaxSortID();

            //タスクの初期化
            data.ForecastMin = 0;

            if (tda.insertTask(data))
            {
                // The message quotes the new sort ID, not the one the user typed.
                message = "タスク「" + data.Contents + "」を番号" + data.SortID + "で複製しました。";
                return true;
            }

            return false;
        }

        protected override string turnMessage()
        {
            return message;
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
