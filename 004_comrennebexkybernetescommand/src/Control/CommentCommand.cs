/*
 * Runs one of three comment actions chosen by the parsed mode: listing every stored comment into
 * the form, adding a general comment, or attaching a comment to a task found by its sort ID. The
 * status text is kept in a field during execute so turnMessage can return it afterwards; a missing
 * task is reported through errorType instead.
 */
using System.Collections.Generic;

using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.Control
{
    public enum CommentMode
    {
        show,
        metaComment,
        taskComment
    }

    class CommentCommand : AbCommand
    {
        string message;

        protected override bool execute()
        {
            CommentCommandArg param = (CommentCommandArg)argument;

            CommentDataAccessor cda = CommentDataAccessor.getObject;
            bool retVal = false;

            switch (param.mode)
            {
                case CommentMode.show: //コメントを見せて

                    List<CommentData> logData = cda.getComment();
                    List<string> strData = new List<string>();

                    foreach (CommentData comment in logData)
                    {
                        // Each comment opens with a header line holding its creation date,
                        // followed by an optional task line and then the comment text.
                        strData.Add("------ " + comment.CreateDateStr + " ------");

                        // A TaskID of 0 means the comment is tied to no task; for others the
                        // current sort ID is looked up, and the task line is skipped when that
                        // lookup yields 0 or less.
                        if (comment.TaskID != 0)
                        {
                            int realSortID = TaskDataAccessor.getObject.getSortIDFromTaskID(comment.TaskID);

                            if (realSortID > 0)
                            {
                                strData.Add("-- For TaskNo." + realSortID + " --");
                            }
                        }

                        strData.Add(comment.Comment);
                    }
                    form.addMultiText(strData);
                    retVal = true;
                    // The list itself is the output in the form, so no status message is added.
                    message = string.Empty;

                    break;

                case CommentMode.metaComment:
                    
                    int dummy = 0;
                    if (int.TryParse(param.Comment, out dummy)) //数字が入っていたらコメントじゃない可能性がある
                    {
                        // Declining still returns true, so the cancel counts as a normal result
                        // carrying the abort message rather than an error.
                        if (!view.YesNoDialog.show(param.Comment + "をコメントとして入力しますか？"))
                        {
                            message = "処理を中断しました。";
                            retVal = true;
                            break;
                        }
                    }

                    retVal = cda.insertMetaComment(param.Comment);
                    message = "全体コメントを追加しました。";

                    break;

                case CommentMode.taskComment:

                    TaskData task = TaskDataAccessor.getObject.getTask(param.sortID);
                    if (task != null)
                    {
                        CommentData comment = new CommentData();
                        comment.TaskID = task.TaskID;
                        comment.Comment = param.Comment;

                        retVal = cda.insertComment(comment);
                        message = "タスクNo." + task.SortID + " にコメントを追加しました。";
                    }
                    else
                    {
                        // No task has that sort ID, so the default error text is shown.
                        errorType = ErrorType.NoSuchIndex;
                        retVal = false;
                    }
                    break;
            }
            return retVal;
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
