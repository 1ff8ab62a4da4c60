/*
 * Starts a task, either at a time given in the argument or, in auto mode, at a start time the
 * accessor derives for the task's date. Manual mode passes the sort number and time straight to
 * startTask without looking the task up. Auto mode fetches the task first and reports noData when
 * it is missing. It then asks getNextStartTime for the task's DoDate and starts the task only when
 * the result is non-null and IsValid.
 */
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.connection;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command
{
    class StartCommand : AbCommand
    {
        private StartCommandArg param;
        private string message;

        override protected bool execute()
        {
            var taskAcs = TaskDataAccessor.getObject;
            this.param = (StartCommandArg)this.argument;

            if( !this.param.AutoMode )
                return taskAcs.startTask(this.param.sortID
                                            , this.param.StartTime);

            //以下自動設定の場合
            var data = taskAcs.getTask(param.sortID);
            if (data == null)
            {
                this.errorType = ErrorType.noData;
                return false;
            }

            var nextstart = taskAcs.getNextStartTime(data.DoDate);

            if (nextstart != null && nextstart.IsValid )
                return taskAcs.startTask(data.SortID, nextstart);
            else
            {
                // This text reaches the user through turnErrorMessage. When message is unset, as
                // after noData or a failed startTask, the default error text is used instead.
                this.message
                    = "終了しているタスクが無いため、自動設定できません。"
                        + "最初は手動設定してください。";
                return false;
            }
        }

        protected override string turnMessage()
        {
            return "タスク " + this.param.sortID + " をスタートします。";
        }

        protected override string turnErrorMessage()
        {
            if (string.IsNullOrEmpty(message))
                return this.DefaultErrorMessage;

            return message;
        }

        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }
    }
}
