/*
 * Adds a tag to the task identified by sortID, taken from the third token or chosen in a drop-down
 * dialog listing the accessor's tags. turnMessage returns the stored message, or the default
 * normal text when none was set.
 */
using System.Collections.Generic;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.Control {
    class AddTagCommand : AbCommand {
        protected override bool execute() {
            AddTagCommandArg param = (AddTagCommandArg)this.argument;
            TaskDataAccessor accObject = TaskDataAccessor.getObject;

            string selectedTag;
            if (param.useDialog) {
                List<SimpleDataBean> taglist = accObject.getTagList();
                selectedTag = form.showDropBoxInputBox(taglist, "タグを入力してください。");
                // A dismissed dialog gives null, which ends the command with false before any
                // update.
                if (selectedTag == null) {
                    message = "処理を中断しました。";
                    return false;
                }
            } else {
                selectedTag = param.tagName;
            }

            // The message is set before the update runs, so it is in place whatever
            // updateTagofTask returns, and that return value becomes the command's result.
            message = "タグを追加しました。";
            return accObject.updateTagofTask(param.sortID, selectedTag);
        }

        string message = null;

        protected override string turnMessage() {

            if (string.IsNullOrEmpty(message)) {
                return DefaultNormalMessage;
            } else {
                return message;
            }

        }

        protected override string turnErrorMessage() {
            return DefaultErrorMessage;
        }

        protected override string turnSplitErrorMessage() {
            return DefaultSplitErrorMessage;
        }
    }
}
