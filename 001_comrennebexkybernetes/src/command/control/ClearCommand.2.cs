/*
 * Clears the recorded start and end of one task. execute first calls the argument's dataExists and
 * reports noData when it returns false. Otherwise it calls clearStartEnd with the sort number, and
 * that result decides success.
 */
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.connection;

namespace com.rennebex.kybernetes.command.Control
{
    class ClearCommand : AbCommand
    {
        /// <summary>
        /// Set before the existence check, so turnMessage can name the requested number.
        /// </summary>
        private int sortId = 0;

        protected override bool execute()
        {
            var param = (ClearCommandArg)this.argument;

            this.sortId = param.sortID;

            if (!param.dataExists())
            {
                this.errorType = ErrorType.noData;
                return false;
            }

            return TaskDataAccessor.getObject.clearStartEnd(this.sortId);
        }

        protected override string turnMessage()
        {
            return "タスク " + this.sortId + " の実績をクリアしました。";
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
