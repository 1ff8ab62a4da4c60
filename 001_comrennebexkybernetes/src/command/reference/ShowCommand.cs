using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.command.change;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.reference
{
    class ShowCommand : AbCommand
    {

        /// <summary>
        /// 実際にコマンドを実行します。
        /// </summary>
        /// <returns></returns>
        protected override bool execute()
        {
            StandardCommandArg castedArgument = (StandardCommandArg)this.argument;
            int sortID = castedArgument.sortID;

            // エントリ情報を取得する
            TaskData td = TaskDataAccessor.getObject.getTask(sortID);

            if (td == null)
            {
                // The failure is marked as DataNotFound rather than left at the default error
                // type.
                base.errorType = ErrorType.DataNotFound;
                return false;
            }

            // リストボックスに出力する
            List<string> showingText = new List<string>();
            // The first line holds the sort ID, the contents, and the category in parentheses.
            showingText.Add(td.SortID + " " + td.Contents + " (" + td.Category + ")");

            // 実績を付ける
            string plusText = string.Empty;

            // 暫定実績を付けて見せる
            plusText += "予測 " + td.ForecastMin + "分";
            // Actual time and difference appear only once real time is recorded. The difference is
            // real minus forecast, so 90 actual against 60 forecast shows 30.
            if (td.RealMin > 0)
            {
                plusText += " 実績 " + td.RealMin + "分";
                plusText += " (差異 " + (td.RealMin - td.ForecastMin) + "分)";
            }
            showingText.Add(plusText);

            // 時刻情報
            string timeInfoText = string.Empty;

            // Start and end are each shown only when valid. The line is skipped entirely when
            // neither is valid.
            if (td.StartTime.IsValid)
            {
                timeInfoText += td.StartTime.ToString() + "開始";
            }
            if (td.EndTime.IsValid)
            {
                timeInfoText += " " + td.EndTime.ToString() + "終了";
            }
            if (!string.IsNullOrEmpty(timeInfoText))
            {
                showingText.Add(timeInfoText);
            }

            // プロジェクトとタグを入力する
            string prTagText = string.Empty;

            if (!string.IsNullOrEmpty(td.Project))
            {
                prTagText += "プロジェクト：" + td.Project;
            }
            if (!string.IsNullOrEmpty(td.Tags))
            {
                prTagText += " タグ：" + td.Tags;
            }
            // This line is omitted when both project and tags are empty. With tags only, it begins
            // with a space.
            if (!string.IsNullOrEmpty(prTagText))
            {
                showingText.Add(prTagText);
            }

            // コメントがあったらその情報も入れる
            // コメント情報を取得する
            List<CommentData> listComment = CommentDataAccessor.getObject.getComment(td.TaskID);
            // Comments are looked up by TaskID, not SortID. Each comment gets a separator line
            // carrying its creation date, followed by its text.
            foreach (CommentData cd in listComment)
            {
                showingText.Add("------ " + cd.CreateDateStr + " ------");
                showingText.Add(cd.Comment);
            }

            // All lines are added in one call after the text is assembled.
            form.addMultiText(showingText);

            return true;

        }

        /// <summary>
        /// コマンドの成功時に表示するべきメッセージ
        /// </summary>
        /// <returns></returns>
        protected override String turnMessage()
        {
            return string.Empty;
        }

        /// <summary>
        /// コマンドの失敗時に表示するべきメッセージ
        /// </summary>
        /// <returns></returns>
        protected override String turnErrorMessage()
        {
            return DefaultErrorMessage;
        }

        /// <summary>
        /// Split処理にエラーがあった時に出力する文字列を取得します
        /// </summary>
        /// <returns></returns>
        protected override String turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }

    }
}
