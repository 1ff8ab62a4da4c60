/*
 * Prints one task's details to the form: a summary line, forecast and actual minutes, start and
 * end times, project and tags, then each stored comment under its creation date. Lines with
 * nothing to show are left out, except the time line, which always appears. A missing task sets
 * DataNotFound and returns false. turnMessage is empty because the output goes through
 * addMultiText.
 */
using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.reference {
    class ShowCommand : AbCommand {
        protected override bool execute() {
            
            // The argument is cast to the base StandardCommandArg, so only its sortID is used
            // here.
            StandardCommandArg param = (StandardCommandArg)this.argument;
            int sortId = param.sortID;
            TaskData target = TaskDataAccessor.getObject.getTask(sortId);

            if (target == null) {
                errorType = ErrorType.DataNotFound;
                return false;
            }
            List<string> outMessages = new List<string>();

            // 1行目：概要
            outMessages.Add(target.SortID + " " + target.Contents + " (" +target.Category + ")");

            // 2行目：時間関連
            string timeArea = String.Empty;
            timeArea += "予測 " + target.ForecastMin + "分";
            // Actual minutes and the difference appear only when RealMin is positive. Example:
            // forecast 30 and actual 45 give a difference of 15; actual 20 gives -10.
            if(target.RealMin > 0) {
                timeArea += " 実績 " + target.RealMin + "分";
                timeArea += " (差異 " + (target.RealMin - target.ForecastMin) + "分)";
            }
            outMessages.Add(timeArea);

            // 3行目：開始/終了行
            string startend = String.Empty;
            if (target.StartTime.IsValid) {
                startend += target.StartTime.ToString() + "開始";
            }
            // The end part is appended after a space, so it follows the start text on the same
            // line.
            if (target.EndTime.IsValid) {
                startend += " " + target.EndTime.ToString() + "終了";
            }
            if (!string.IsNullOrEmpty(startend)) {
                outMessages.Add(startend);
            }

            // ４行目：プロジェクト・タグ
            string prjAndTag = String.Empty;
            if (!string.IsNullOrEmpty(target.Project)) {
                prjAndTag += "プロジェクト：" + target.Project;
            }
            if (!string.IsNullOrEmpty(target.Tags)) {
                prjAndTag += " タグ：" + target.Tags;
            }
            if (!string.IsNullOrEmpty(prjAndTag)) {
                outMessages.Add(prjAndTag);
            }

            // ５行目以降：コメント
            List<CommentData> resultComments = CommentDataAccessor.getObject.getComment(target.TaskID);
            foreach (var comment in resultComments) {
                outMessages.Add("------ " + comment.CreateDateStr + " ------");
                outMessages.Add(comment.Comment);
            }

            form.addMultiText(outMessages);

            return true;
        }

        protected override string turnMessage() {
            return String.Empty;
        }
        protected override string turnErrorMessage() {
            return DefaultErrorMessage;
        }
        protected override string turnSplitErrorMessage() {
            return DefaultSplitErrorMessage;
        }
    }
}
