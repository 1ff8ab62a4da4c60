/*
 * Deletes comments either for one day or for one task through the comment accessor. A date in the
 * argument takes precedence. Otherwise a nonzero sort number is looked up as a task, and that
 * task's comments are removed by its task ID. With neither given, the command fails with the
 * default error text.
 */
using System;

using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.Control
{
    class ClearCommentCommand : AbCommand
    {

        private String message;

        protected override bool execute()
        {
            ClearCommentCommandArg arg = (ClearCommentCommandArg)argument;

            // The date branch wins even when a sort number is also given.
            if (null != arg.delDate)
            {
                if (CommentDataAccessor.getObject.deleteDailyComment(arg.delDate))
                {
                    message = arg.delDate.getDateString() + "のコメントを削除しました。";
                    return true;
                }
                else
                {
                    return false;

                }
            }
            else if(0 != arg.SortID)
            {


                TaskData task = TaskDataAccessor.getObject.getTask(arg.SortID);
                // An unknown task number is reported as DataNotFound, and nothing is deleted.
                if (null == task)
                {
                    errorType = ErrorType.DataNotFound;
                    return false;
                }

                // Comments are keyed by the internal TaskID, so the user's sort number is first
                // turned into a task.
                if (CommentDataAccessor.getObject.deleteTaskComment(task.TaskID))
                {
                    message = "タスクNo." + arg.SortID + " のコメントを削除しました";
                    return true;
                }
                else
                {
                    return false;
                }

            }

            // A sort number of 0 counts as none, so reaching this line means nothing was named for
            // deletion.
            return false;
        }

        protected override string turnMessage()
        {
            return message;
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
