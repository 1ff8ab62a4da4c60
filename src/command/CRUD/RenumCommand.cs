/*
 * Reassigns task numbers by loading the full task list and passing it to renumAllTasks. The result
 * of that call selects either the fixed success text or the fixed error text.
 */
using System.Collections.Generic;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;


namespace com.rennebex.kybernetes.command.CRUD
{
    class RenumCommand : AbCommand
    {
        protected override bool execute()
        {
            // The whole list is read before renumbering and is handed to the accessor as its
            // input.
            List<TaskData> allTasks = TaskDataAccessor.getObject.getAllTaskList();
            return TaskDataAccessor.getObject.renumAllTasks(allTasks);
        }

        //-----------------------------------------------------------------
        protected override string turnMessage()
        {
            return "番号の再設定を行いました。";
        }

        //-----------------------------------------------------------------
        protected override string turnErrorMessage()
        {
            return "番号の再設定中にエラーが発生しました。";
        }

        //-----------------------------------------------------------------
        protected override string turnSplitErrorMessage()
        {
            return string.Empty;
        }
    }
}
