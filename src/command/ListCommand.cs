/*
 * Lists tasks as text. execute picks one query from the argument's flags and keeps the resulting
 * DataTable and a sorted flag in fields. turnMessage then formats them with DataTableUtil. The
 * flags are checked in the order all, remain, going, so the first true one wins; when none is set,
 * the date query runs.
 */
using System.Data;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.view;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command
{
    class ListCommand : AbCommand
    {

        private bool isSorted;
        private DataTable dt;

        //-----------------------------------------------------------------
        protected override bool execute()
        {
            TaskDataAccessor taskAccesor = TaskDataAccessor.getObject;

            ListCommandArg param = (ListCommandArg)this.argument;

            if (param.SearchAll)
            {
                this.dt = taskAccesor.getAllTask();
                this.isSorted = false;
            }
            else if (param.SearchRemain)
            {
                this.dt = taskAccesor.getRemainTask();
                this.isSorted = false;
            }
            else if (param.SearchGoing)
            {
                this.dt = taskAccesor.getGoingTask();
                this.isSorted = false;
            }
            else
            {
                // SearchDate is null when no argument was given; isSorted is filled by the
                // accessor and passed on unchanged to the formatter.
                this.dt = taskAccesor.getTodayTask(param.SearchDate,out this.isSorted);
            }
            // No branch fails: every query result is accepted as it is.
            return true;
        }

        //-----------------------------------------------------------------
        protected override string turnMessage()
        {
            return DataTableUtil.dataTableToString(this.dt,this.isSorted);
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
