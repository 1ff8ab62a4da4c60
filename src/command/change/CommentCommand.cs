/*
 * Holds two comment commands. CommentCommand runs one of three modes chosen by its argument:
 * listing all comments on the form, adding a general comment, or adding a comment tied to a task
 * looked up by its sort number. ClearCommentCommand deletes either the comments of one date or
 * those of one task. Both keep their outcome text in a message field that turnMessage returns, and
 * both set DataNotFound when a task number matches nothing.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.view;

namespace com.rennebex.kybernetes.command.change
{
    /// <summary>
    /// Selects the branch CommentCommand.execute takes; any other value falls to the default case,
    /// so execute returns false.
    /// </summary>
    public enum CommentMode
    {
        show,
        metaComment,
        taskComment
    }

    class CommentCommand : AbCommand
    {
        private string message;
        protected override bool execute()
        {
            CommentCommandArg param = (CommentCommandArg)argument;

            CommentDataAccessor accessor = CommentDataAccessor.getObject;

            bool result = false;

            switch(param.mode)
            {
                case CommentMode.show:
                    List<CommentData> comments = accessor.getComment();
                    List<String> messages = new List<string>();

                    foreach(CommentData wk in comments)
                    {
                        messages.Add("------ " + wk.CreateDateStr + " ------");
                        // A TaskID of 0 marks a comment with no task. A task header is printed
                        // only when the task still maps to a positive sort number, so a comment
                        // whose lookup gives 0 or less shows just its date line and its text.
                        if(wk.TaskID != 0)
                        {
                            int sortID = TaskDataAccessor.getObject.getSortIDFromTaskID(wk.TaskID);
                            if(sortID > 0)
                            {
                                messages.Add("-- For TaskNo." + sortID + " --");
                            }
                        }
                        messages.Add(wk.Comment);
                    }

                    this.form.addMultiText(messages);
                    result = true;
                    // The output has already gone to the form as multi-line text, so the
                    // completion message is empty.
                    message = string.Empty;
                    break;
                case CommentMode.metaComment:
                    int test;
                    // A comment that parses as an integer, such as "12", needs confirmation.
                    // Declining returns success with an abort message and inserts nothing, because
                    // the break leaves the switch before insertMetaComment runs.
                    if(int.TryParse(param.Comment,out test))
                    {
                        if(!YesNoDialog.show(param.Comment + "をコメントとして入力しますか？"))
                        {
                            message = "処理を中断しました。";
                            result = true;
                            break;
                        }
                    }
                    result = accessor.insertMetaComment(param.Comment);
                    message = "全体コメントを追加しました。";
                    break;
                case CommentMode.taskComment:
                    // The user gives the visible sort number, but the comment is stored against
                    // the task's TaskID.
                    TaskData target = TaskDataAccessor.getObject.getTask(param.sortID);
                    if (null != target)
                    {
                        CommentData comment = new CommentData();
                        comment.TaskID = target.TaskID;
                        comment.Comment = param.Comment;
                        result = accessor.insertComment(comment);
                        message = "タスクNo." + target.SortID + " にコメントを追加しました。";
                    }
                    else
                    {
                        errorType = ErrorType.DataNotFound;
                        result = false;
                    }
                    break;
                default:
                    break;
            }

            return result;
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

    class ClearCommentCommand : AbCommand
    {
        private string message;
        protected override bool execute()
        {
            ClearCommentCommandArg param = (ClearCommentCommandArg)argument;
            // A date takes precedence over a task number. A SortID of 0 means no task was given,
            // so with neither value the command fails with the default error.
            if(param.delDate != null)
            {
                if(CommentDataAccessor.getObject.deleteDailyComment(param.delDate))
                {
                    message = param.delDate.getDateString() + "のコメントを削除しました。";
                }
                else
                {
                    return false;
                }
            }
            else if (param.SortID != 0)
            {
                // The task must exist so that its TaskID can be passed to deleteTaskComment.
                TaskData task = TaskDataAccessor.getObject.getTask(param.SortID);
                if (null != task)
                {
                    if (CommentDataAccessor.getObject.deleteTaskComment(task.TaskID))
                    {
                        message = "タスクNo." + param.SortID + " のコメントを削除しました";
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    errorType = ErrorType.DataNotFound;
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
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
