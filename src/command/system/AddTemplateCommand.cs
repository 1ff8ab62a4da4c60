using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;
namespace com.rennebex.kybernetes.command.system
{
    class AddTemplateCommand : AbCommand
    {
        private string message;
        protected override bool execute()
        {
            // The cast relies on this command always being paired with an AddTemplateCommandArg.
            AddTemplateCommandArg arg = (AddTemplateCommandArg)argument;

            int sortID = arg.sortID;

            // The template is copied from the task whose number the user typed, passed as its sort
            // ID.
            TaskData task = TaskDataAccessor.getObject.getTask(sortID);
            if (task == null)
            {
                errorType = ErrorType.DataNotFound;
                return false;
            }

            TemplateDataAccessor.getObject.addTemplate(task);

            message = "タスク'" + task.Contents + "'をテンプレートに設定しました。";

            return true;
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
