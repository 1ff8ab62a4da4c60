/*
 * Removes the tags of the task given by sortID. The result is that of clearTagOfTask, with no
 * existence check beforehand, and both messages are fixed texts.
 */
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.Control {
    class ClearTagCommand : AbCommand {
        protected override bool execute() {

            ClearTagCommandArg param = (ClearTagCommandArg)this.argument;

            int sortId = param.sortID;

            return TaskDataAccessor.getObject.clearTagOfTask(sortId);
        }
        protected override string turnMessage() {
            return "タグをクリアしました。";
        }
        protected override string turnErrorMessage() {
            return DefaultErrorMessage;
        }
        protected override string turnSplitErrorMessage() {
            return DefaultSplitErrorMessage;
        }
    }
}
