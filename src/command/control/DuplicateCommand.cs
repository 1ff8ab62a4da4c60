/*
 * Copies a task under new IDs. The fetched TaskData is given the accessor's maximum task ID and
 * sort ID, inserted, and then has its project and tags written using the new SortID. The writes
 * run in order, each only if the previous one succeeded, and the success text names the new
 * number.
 */
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.Control
{
    class DuplicateCommand : AbCommand
    {
        private string message;
        protected override bool execute()
        {
            DuplicateCommandArg param = (DuplicateCommandArg)this.argument;
            TaskDataAccessor taskAccesor = TaskDataAccessor.getObject;

            TaskData target = taskAccesor.getTask(param.sortID);
            if (target == null)
            {
                this.errorType = ErrorType.DataNotFound;
                return false;
            }

            target.TaskID = taskAccesor.getMaxTaskID();
            target.SortID = taskAccesor.getMaxSortID();

            // Without poption, the copy's forecast minutes are reset to 0.
            if (param.poption == false)
            {
                target.ForecastMin = 0;
            }

            //実際の処理
            if (taskAccesor.insertTask(target))
            {
                if (taskAccesor.updateProjectofTask(target.SortID, target.Project))
                {
                    if (taskAccesor.updateTagofTask(target.SortID, target.Tags))
                    {
                        this.message = "タスク「" + target.Contents + "」を番号" + target.SortID + "で複製しました。";
                        return true;
                    }
                }
            }

            // Reached when any of the three writes fails, which gives the default error text.
            return false;
        }

        //-----------------------------------------------------------------
        protected override string turnMessage()
        {
            return this.message;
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
