using System;

using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.DAO;

using com.rennebex.kybernetes.view;

namespace com.rennebex.kybernetes.command.control
{
    /// <summary>
    /// Pausing ends the running task and inserts a copy carrying the remaining forecast, so the
    /// work can be resumed later.
    /// </summary>
    class PauseCommand : AbCommand
    {
        protected string message;

        protected override Boolean execute()
        {
            EndCommandArg argForEnd = (EndCommandArg)this.argument;
            TaskDataAccessor taskAccessor = TaskDataAccessor.getObject;

            TaskData taskForEnd = taskAccessor.getTask(argForEnd.sortID);
            if (taskForEnd == null)
            {
                errorType = ErrorType.DataNotFound;
                return false;
            }

            // A task that was never started is reported through turnMessage as a normal message,
            // not as an error.
            if ((taskForEnd.StartTime == null) || (!taskForEnd.StartTime.IsValid))
            {
                message = "このタスクは開始されていません。startコマンドで開始してから終了してください。";
                return true;
            }

            if (taskAccessor.endTask(taskForEnd.SortID, argForEnd.EndTime))
            {
                TaskData taskEnded = taskAccessor.getTask(taskForEnd.SortID);
                // Minutes elapsed from the recorded start to the given end time.
                int timeNowSubtracted = argForEnd.EndTime.getSubtractionMinute(taskForEnd.StartTime);

                // 実績優位な結果だった場合
                if (taskEnded.ForecastMin > timeNowSubtracted)
                {
                    // 終了したものは予定と実績の時間を合わせる。
                    taskEnded.ForecastMin = timeNowSubtracted;
                    TaskDataAccessor.getObject.updateTask(taskEnded);
                }

                // 元の予定からマイナスしたものを作る
                int subResult = taskForEnd.ForecastMin - timeNowSubtracted;
                // The remaining forecast is the original minus elapsed, floored at 0. For example,
                // forecast 60 with 25 worked leaves 35 on the copy and cuts the ended task to 25.
                // With 70 worked the copy gets 0.
                if (subResult > 0)
                {
                    taskForEnd.ForecastMin = subResult;
                }
                else
                {
                    taskForEnd.ForecastMin = 0;
                }

                // The copy takes new IDs before insert. The comment and repeat flag below
                // therefore attach to the copy, not the ended task.
                taskForEnd.TaskID = taskAccessor.getMaxTaskID();
                taskForEnd.SortID = taskAccessor.getMaxSortID();


                taskAccessor.insertTask(taskForEnd);

                // Pause時にコメント挿入
                CommentData commentPause = new CommentData();
                commentPause.TaskID = taskForEnd.TaskID;
                commentPause.Comment = argForEnd.EndTime + " <" + taskForEnd.Contents + ">を中断 ";
                CommentDataAccessor.getObject.insertComment(commentPause);

                taskAccessor.setRepeatTask(taskForEnd.SortID, taskForEnd.IsRepeat);

                // Reports the ended task's sort ID, not the copy's. If endTask fails, the pause
                // fails.
                message = message + "タスク " + taskEnded.SortID + " を中断します。" + Environment.NewLine;

            }
            else
            {
                return false;
            }


            return true;
        }

        protected override String turnMessage()
        {
            return this.message;
        }

        protected override String turnErrorMessage()
        {
            return DefaultErrorMessage;
        }
        protected override String turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }
    }
}
