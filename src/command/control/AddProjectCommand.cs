/*
 * Sets the project of one task. With useDialog, the existing project names are offered in a
 * drop-down input box, and a null answer cancels. Otherwise the name comes from the argument.
 * updateProjectofTask, called with the sort number and the name, decides the result.
 */
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.Control
{
    class AddProjectCommand : AbCommand
    {
        private string message;

        protected override bool execute()
        {
            var param = (AddProjectCommandArg)this.argument;
            
            //プロジェクト名を決定
            string prjName;
            if (param.useDialog)
            {
                var sdlist = TaskDataAccessor.getObject.getProjectList();
                prjName = form.showDropBoxInputBox(sdlist
                    , "プロジェクトを入力してください。");
                // A cancelled dialog counts as success, so turnMessage shows the cancellation text
                // instead of an error.
                if (prjName == null)
                {
                    message = "処理を中断しました。";
                    return true;
                }
            }else{
                prjName = param.prjName;
            }

            //更新処理
            if (!TaskDataAccessor.getObject.updateProjectofTask(
                            param.sortID, prjName))
            {
                // message is still unset on this path, so turnErrorMessage falls back to the
                // default error text.
                return false;
            }
            message = "プロジェクトを設定しました。";
            return true;
        }

        protected override string turnMessage()
        {
            return message;
        }

        protected override string turnErrorMessage()
        {
            if( string.IsNullOrEmpty(message) )
                return this.DefaultErrorMessage;

            return message;
        }

        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }
    }
}
