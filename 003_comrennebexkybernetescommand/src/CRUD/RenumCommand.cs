/*
 * Reads every task through TaskDataAccessor and passes the list to renumAllTasks, whose result
 * becomes the command's result. Both messages are fixed texts, and the split error text is empty.
 */
using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.command.CRUD
{
    class RenumCommand : AbCommand
    {
        override protected Boolean execute()
        {
            TaskDataAccessor taskAccessor = TaskDataAccessor.getObject;

            List<TaskData> taskList = taskAccessor.getAllTaskList();
            
            return taskAccessor.renumAllTasks(taskList);
        }

        override protected String turnMessage()
        {
            return "番号の再設定を行いました。";
        }

        override protected String turnErrorMessage()
        {
            return "番号の再設定中にエラーが発生しました。";
        }

        override protected String turnSplitErrorMessage()
        {
            return "";
        }
    }
}
