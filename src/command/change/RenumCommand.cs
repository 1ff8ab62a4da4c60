using System;
using System.Collections.Generic;

using com.rennebex.kybernetes.view;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.connection;

using com.rennebex.kybernetes.command.reference;

namespace com.rennebex.kybernetes.command.change
{
    class RenumCommand : AbCommand
    {

        protected override Boolean execute()
        {

            // The current list is read before renumbering and handed to renumAllTasks as its
            // input.
            List<TaskData> list = TaskDataAccessor.getObject.getAllTaskList();

            ListCommandArg listArg = new ListCommandArg();
            ListCommand listCommand = new ListCommand();

            // Chains a list command so the tasks can be shown with their new numbers.
            this.setChainCommand(listArg, listCommand);


            return TaskDataAccessor.getObject.renumAllTasks(list);
        }

        protected override String turnMessage()
        {
            return "番号の再設定を行いました。";
        }

        protected override String turnErrorMessage()
        {
            return "番号の再設定中にエラーが発生しました。";
        }

        protected override String turnSplitErrorMessage()
        {
            return "";
        }
    }
}
