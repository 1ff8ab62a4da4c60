/*
 * Handles the comment command in three modes chosen by the argument: listing all comments on the
 * form, adding a general comment, or adding a comment to one task. The comment accessor reads and
 * writes comments. The task accessor converts a task's internal ID to its sort number for the
 * listing, and a sort number to a task when adding. The insert or lookup result becomes the
 * command's result, and message carries the text for the user.
 */
using System;
using System.Collections.Generic;

using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.view;

namespace com.rennebex.kybernetes.command.Control
{
    public enum CommentMode
    {
        show,  metaComment, taskComment
    }

    class CommentCommand : AbCommand
    {
        private String message;

        protected override bool execute()
        {
            CommentCommandArg ccargs = (CommentCommandArg)argument;
            CommentDataAccessor cda = CommentDataAccessor.getObject;

            bool ret = false;


            switch (ccargs.mode)
            {
                case CommentMode.show:
                    List<CommentData> commentDataList = cda.getComment();
                    List<String> commentStrList = new List<string>();
                    // Each comment becomes a dated header line, an optional task line, then the
                    // comment text, e.g. a comment on the task with sort number 7 gives three
                    // lines, and a general one gives two.
                    foreach (CommentData commentDataObj in commentDataList)
                    {
                        commentStrList.Add("------ " + commentDataObj.CreateDateStr + " ------");
                        // TaskID 0 marks a general comment. For any other ID, the task line is
                        // added only when getSortIDFromTaskID returns a positive number.
                        if (commentDataObj.TaskID != 0)
                        {
                            int srtID = TaskDataAccessor.getObject.getSortIDFromTaskID(commentDataObj.TaskID);
                            if (srtID > 0)
                            {
                                commentStrList.Add("-- For TaskNo." + srtID + " --");
                            }


                        }
                        commentStrList.Add(commentDataObj.Comment);

                    }
                    form.addMultiText(commentStrList);
                    ret = true;
                    message = String.Empty;
                    break;

                case CommentMode.metaComment:
                    int inpuint;
                    // A comment that parses as an Int32, such as 12, needs a yes/no confirmation
                    // first; declining returns true with the cancel message and inserts nothing.
                    if (Int32.TryParse(ccargs.Comment, out inpuint))
                    {
                        if (!YesNoDialog.show(ccargs.Comment + "をコメントとして入力しますか？"))
                        {
                            message = "処理を中断しました。";
                            ret = true;
                            break;
                        }
                    }

                    ret = cda.insertMetaComment(ccargs.Comment);
                    message = "全体コメントを追加しました。";
                    break;

                case CommentMode.taskComment:
                    // The task is found by sort number and the comment is stored against its
                    // TaskID; an unknown number fails as SQLDeny with nothing inserted.
                    TaskData taskinf = TaskDataAccessor.getObject.getTask(ccargs.sortID);
                    if (null != taskinf)
                    {
                        CommentData cmntd = new CommentData();
                        cmntd.TaskID = taskinf.TaskID;
                        cmntd.Comment = ccargs.Comment;
                        ret = cda.insertComment(cmntd);
                        message = "タスクNo." + taskinf.SortID + " にコメントを追加しました。";
                        break;
                    }
                    else
                    {
                        errorType = ErrorType.SQLDeny;
                        ret = false;
                        break;
                    }
            }

            return ret;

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
