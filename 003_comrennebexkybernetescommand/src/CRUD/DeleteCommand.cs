/*
 * Deletes a range of tasks after a yes/no confirmation. DeleteCommandArg.split reads the range
 * from the words after the command name. DeleteCommand.execute counts the matching tasks, asks,
 * and then deletes the tasks and their leftover comments. The count is kept in targetCount for the
 * success text, and message holds the reason when nothing is deleted.
 */
using System;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.view;

using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.CRUD
{
    class DeleteCommandArg : CommandArg
    {
        /// <summary>
        /// Starts false, so a word list with no f: or t: option fails the split.
        /// </summary>
        private Boolean isValid = false;
        public int targetIDFrom { get; private set; }
        public int targetIDTo { get; private set; }
        public void split(String arguments)
        {
            String[] agrlist = arguments.Split(' ');
            // A lone command name gives no target and fails.
            if (agrlist.Length < 2)
            {
                isValid = false;
                return;
            }
            // With exactly two words, the second is one task number, so "del 5" targets 5 to 5.
            // "del f:3" fails here because "f:3" is not a number.
            if (agrlist.Length < 3)
            {
                int temp;
                if (int.TryParse(agrlist[1], out temp))
                {
                    this.targetIDFrom = temp;
                    this.targetIDTo = temp;
                    isValid = true;
                    return;
                }
                isValid = false;
                return;
            }
            // With three or more words, f:N sets the start and t:N the end, e.g. "del f:3 t:7"
            // targets 3 to 7. Other words are ignored, and a side that is not given stays 0.
            for (int argc = 1; argc < agrlist.Length; argc++)
            {
                String[] subArg = agrlist[argc].Split(':');
                int temp;
                if (String.Equals(subArg[0].ToLower(), "f"))
                {
                    // A bare "f" with no value after ':' rejects the command too.
                    if (subArg.Length > 1 && int.TryParse(subArg[1], out temp))
                    {
                        this.targetIDFrom = temp;
                        this.isValid = true;
                    }
                    else
                    {
                        this.isValid = false;
                        return;
                    }
                }
                else if (String.Equals(subArg[0].ToLower(), "t"))
                {
                    if (subArg.Length > 1 && int.TryParse(subArg[1], out temp))
                    {
                        this.targetIDTo = temp;
                        this.isValid = true;
                    }
                    else
                    {
                        this.isValid = false;
                        return;
                    }
                }
            }
        }
        public Boolean getSplitResult()
        { 
            return isValid;
        }
    }

    class DeleteCommand : AbCommand
    {
        private int targetCount;
        private String message = String.Empty;
        override protected Boolean execute()
        {
            DeleteCommandArg args = (DeleteCommandArg)argument;
            TaskDataAccessor taskAccess = TaskDataAccessor.getObject;
            // This count decides whether to ask at all, and it is the number shown in the question
            // and in turnMessage.
            targetCount = taskAccess.countDeleteTargetTask(args.targetIDFrom, args.targetIDTo);
            // No matching task stops here, before any dialog.
            if (targetCount == 0)
            {
                this.message = "削除対象がありません。";
                return false;
            }
            if (YesNoDialog.show(targetCount + "件のタスクを削除します。よろしいですか？"))
            {
                taskAccess.deleteTask(args.targetIDFrom, args.targetIDTo);
                // Run after the task delete, so comments whose tasks are gone are cleared.
                CommentDataAccessor.getObject.deleteCommentWithTask();
                return true;
            }
            else
            {
                this.message = "削除処理を中断しました。";
                return false;
            }
        }

        override protected String turnMessage()
        {
            // Uses the count taken before the delete.
            return targetCount + "件のタスクを削除しました。";
        }

        override protected String turnErrorMessage()
        {
            if (String.IsNullOrEmpty(message))
            {
                return base.DefaultErrorMessage;
            }
            return message;
        }

        override protected String turnSplitErrorMessage()
        {
            return base.DefaultSplitErrorMessage;
        }
        
    }
}
