using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.change {
	class RepeatCommand : AbCommand {

		RepeatCommandArg param;
		protected override bool execute() {
			param = (RepeatCommandArg)this.argument;

			// Checked before updating so a missing task is reported as not found instead of a
			// silent update of zero rows.
			if (!param.dataExists()) {
				errorType = ErrorType.DataNotFound;
				return false;
			}

			return TaskDataAccessor.getObject.setRepeatTask(param.sortID, param.repeatInterval);
		}

		protected override string turnMessage() {
			// Zero or a negative interval is reported as removing the repeat.
			if (param.repeatInterval > 0) {
				return "タスク " + param.sortID + " をリピート対象としました。";
			} else {
				return "タスク " + param.sortID + " をリピート対象から外しました。";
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
