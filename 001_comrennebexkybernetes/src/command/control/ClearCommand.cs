/*
 * Clears the recorded actual times of one task, chosen by the sort ID in the parsed argument.
 * execute stores that ID in a field so that turnMessage, which runs afterwards, can name the task
 * in its reply.
 */
namespace com.rennebex.kybernetes.command.control
{
    using com.rennebex.kybernetes.data;
    using com.rennebex.kybernetes.data.accessor;

    class ClearCommand : AbCommand
    {
        private int sortId;

        protected override bool execute()
        {
            ClearCommandArg clearParam = (ClearCommandArg)base.argument;
            this.sortId = clearParam.sortID;

            // An unknown task fails with DataNotFound before anything is written.
            if(!clearParam.dataExists()){
              this.errorType = ErrorType.DataNotFound;
              return false;
            }

            return TaskDataAccessor.getObject.clearStartEnd(this.sortId);
      }

      protected override string turnMessage()
      {
          return "タスク " + sortId + " の実績をクリアしました。";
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
