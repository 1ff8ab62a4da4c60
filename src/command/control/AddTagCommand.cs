/*
 * Adds a tag to one task. The tag comes from the argument or from a drop-down input box that lists
 * the existing tags. The result of the accessor's updateTagofTask decides success.
 */
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.connection;
using com.rennebex.kybernetes.data.DAO;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.command.Control
{
    class AddTagCommand : AbCommand
    {
        private string message;

        protected override bool execute()
        {
            var param = (AddTagCommandArg)this.argument;
            TaskDataAccessor accessor = TaskDataAccessor.getObject;

            string tagName;
            if (param.useDialog)
            {
                var sdlist = accessor.getTagList();
                tagName = form.showDropBoxInputBox(sdlist
                                        , "タグを入力してください。");
                // Unlike the project command, a cancelled dialog here counts as a failure.
                // turnErrorMessage ignores message, so the default error text is shown.
                if (tagName == null)
                {
                    message = "処理を中断しました。";
                    return false;
                }
            }
            else
            {
                tagName = param.tagName;
            }

            // message is set before the update runs, so it holds the success text even when
            // updateTagofTask returns false; only turnMessage reads it.
            message = "タグを追加しました。";
            return accessor.updateTagofTask(param.sortID, tagName);
        }

        protected override string turnMessage()
        {
            if (string.IsNullOrEmpty(message))
                return this.DefaultNormalMessage;
            return message;
        }

        protected override string turnErrorMessage()
        {
            return this.DefaultErrorMessage;
        }

        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }
    }
}
