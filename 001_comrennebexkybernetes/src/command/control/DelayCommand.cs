/*
 * Postpones a task to a later date and stores it through the task accessor's delayTask. A date
 * given in the argument is used as is. Otherwise the task's current date is moved by the
 * argument's skip count, or, if no count was given, by a number of days the user types. sortID and
 * retDate are kept in fields so turnMessage can build its text after execute.
 */
using System;

using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.command.reference;
using com.rennebex.kybernetes.view;

namespace com.rennebex.kybernetes.command.Control
{
    class DelayCommand : AbCommand
    {

        private int sortID;
        DateComponent retDate;

        protected override bool execute()
        {
            DelayCommandArg arg = (DelayCommandArg) argument;
            sortID = arg.sortID;

            if (null == arg.nextDate)
            {
                TaskData td = TaskDataAccessor.getObject.getTask(arg.sortID);
                // A sort number with no task is reported as SQLDeny before any date is worked out.
                if (null == td)
                {
                    errorType = ErrorType.SQLDeny;
                    return false;
                }
                retDate = td.DoDate;

                // int.MinValue marks that no skip count was given; any other value, including 0,
                // goes straight to addDate, e.g. a skip of 3 is passed as 3.
                if (arg.DateToSkip != int.MinValue)
                {
                    retDate.addDate(arg.DateToSkip);
                }
                else
                {
                    //インタラクティブ次の日を入力させる
                    string daysText = form.showInputBox("何日先に延ばしますか？");

                    // A null or empty reply becomes 0, so the date stays where it is and the task
                    // is still saved through delayTask.
                    if (String.IsNullOrEmpty(daysText))
                    {
                        daysText = "0";
                    }
                    // A reply that is not a number is rejected with the error message.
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
                retDate = arg.nextDate;
            }

            //-- UPDATE処理
            return TaskDataAccessor.getObject.delayTask(arg.sortID, retDate);
        }

        /// <summary>
        /// Reads sortID and retDate as left by execute, so it depends on execute having set them.
        /// </summary>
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
