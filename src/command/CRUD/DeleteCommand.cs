/*
 * Deletes the tasks in a range of IDs after the user confirms a count. countDeleteTargetTask sizes
 * the range, and an empty range or a declined dialog fails with its own message. A confirmed
 * deletion removes the tasks and then calls deleteCommentWithTask. targetCount is kept so the
 * success text can report it.
 */
using System;
using System.Runtime.Remoting;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.view;

namespace com.rennebex.kybernetes.command.CRUD
{
    class DeleteCommand : AbCommand
    {
        /// <summary>
        /// Starts empty so that turnErrorMessage can fall back to the default text when no specific
        /// reason was set.
        /// </summary>
        private string message = string.Empty;
        private int targetCount;
        protected override bool execute()
        {

            DeleteCommandArg param = (DeleteCommandArg)this.argument;

            TaskDataAccessor taskAccessor = TaskDataAccessor.getObject;

            this.targetCount = taskAccessor.countDeleteTargetTask(param.targetIDFrom,param.targetIDTo);

            if (this.targetCount == 0)
            {
                this.message = "削除対象がありません。";
                return false;
            }
            else
            {

                if (YesNoDialog.show(targetCount + "件のタスクを削除します。よろしいですか？"))
                {
                    taskAccessor.deleteTask(param.targetIDFrom,param.targetIDTo);
                    // Runs only after the tasks are deleted; its result, like that of deleteTask,
                    // is not checked.
                    CommentDataAccessor.getObject.deleteCommentWithTask();
                    return true;
                }
                else
                {
                    this.message = "削除処理を中断しました。";
                    return false;
                }
            }
        }

        //-----------------------------------------------------------------
        protected override string turnMessage()
        {
            // Uses the count taken before deletion, not a count of the rows actually removed.
            return this.targetCount + "件のタスクを削除しました。";
        }

        //-----------------------------------------------------------------
        protected override string turnErrorMessage()
        {
            if (String.IsNullOrEmpty(this.message))
            {
                return this.DefaultErrorMessage;
            }
            else
            {
                return this.message;
            }
        }

        //-----------------------------------------------------------------
        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }
    }
}
