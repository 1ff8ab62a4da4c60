/*
 * Postpones a task, found by sort ID, to a new do date chosen in one of three ways: a date given
 * in the arguments, a day count given in the arguments, or a day count entered in a prompt. The
 * sort ID and resulting date are kept in fields for turnMessage.
 */
using System;
using System.Windows.Forms;

using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.Control
{
    class DelayCommand : AbCommand
    {
        int sortID;
        DateComponent retDate;

        protected override bool execute()
        {
            DelayCommandArg param = (DelayCommandArg)argument;

            sortID = param.sortID;

            if (param.nextDate == null)
            {
                TaskData task = TaskDataAccessor.getObject.getTask(param.sortID);
                if (task == null)
                {
                    errorType = ErrorType.DataNotFound;
                    return false;
                }

                retDate = task.DoDate;

                // int.MinValue marks that no day count was given, so any other value, including 0
                // or a negative one, is added to the task's do date.
                if (param.DateToSkip != int.MinValue)
                {
                    retDate.addDate(param.DateToSkip);
                }
                else
                {
                    string daysText = form.showInputBox("何日先に延ばしますか？");
                    if (string.IsNullOrEmpty(daysText))
                    {
                        // An empty prompt means zero days, keeping the current do date.
                        daysText = "0";
                    }

                    // Text that is not a number is rejected with the error message.
                    int days;
                    if (!int.TryParse(daysText, out days))
                    {
                        return false;
                    }
                    retDate.addDate(days);
                }
            }
            else
            {
                retDate = param.nextDate;
            }

            // Every path that gets this far ends here, so success then depends only on delayTask.
            return TaskDataAccessor.getObject.delayTask(param.sortID, retDate);
        }
        protected override string turnMessage()
        {
            return "タスク" + sortID + "を" + retDate.getDateString() + "に延期しました。";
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
