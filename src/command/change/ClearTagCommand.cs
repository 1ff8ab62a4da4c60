using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.change {
	class ClearTagCommand : AbCommand {
		protected override bool execute() {
			ClearTagCommandArg arg = (ClearTagCommandArg)this.argument;
			int sortID = arg.sortID;
			// Returns the accessor's update result, so a failed clear is reported through the
			// default error message.
			return TaskDataAccessor.getObject.clearTagOfTask(sortID);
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
