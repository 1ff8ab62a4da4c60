/*
 * Assigns a project to the task identified by the argument's sortID. The project comes from the
 * third command token or, when that is absent, from a drop-down dialog filled with the accessor's
 * project list. execute leaves a status text in the message field, which turnMessage returns and
 * turnErrorMessage prefers over the default error text.
 */
using System.Collections.Generic;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.Control {
    class AddProjectCommand : AbCommand {
        string message;

        protected override bool execute() {
            AddProjectCommandArg param = (AddProjectCommandArg)this.argument;

            string selectedProject;
            if (param.useDialog) {
                List<SimpleDataBean> projectlist = TaskDataAccessor.getObject.getProjectList();
                selectedProject = form.showDropBoxInputBox(projectlist, "プロジェクトを入力してください。");

                // A null from the dialog means it was dismissed. The method then returns true with
                // an interruption message and leaves the task's project unchanged.
                if (selectedProject == null) {
                    message = "処理を中断しました。";
                    return true;
                }
            } else {
                selectedProject = param.prjName;
            }


            // The message is set only after the update succeeds, so a failed update shows the
            // default error.
            if (!TaskDataAccessor.getObject.updateProjectofTask(param.sortID, selectedProject)) {
                return false;
            }
            message = "プロジェクトを設定しました。";
            return true;

        }

        protected override string turnMessage() {

            return message;

        }

        protected override string turnErrorMessage() {

            if (string.IsNullOrEmpty(message)) {
                return DefaultErrorMessage;
            } else {
                return message;
            }


        }

        protected override string turnSplitErrorMessage() {
            return DefaultSplitErrorMessage;
        }
    }
}
