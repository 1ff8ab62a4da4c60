/*
 * Opens the form's timer for a number of minutes, either typed in by the user or derived from a
 * task. For a task, the timer uses the forecast minutes, minus the elapsed time when the task has
 * started and is not complete. The task's contents are passed along as a label.
 */
using System;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command
{
    class TimerCommand : AbCommand
    {
        protected override bool execute()
        {
            TimerCommandArg param = (TimerCommandArg)this.argument;

            int timerMinute;
            string taskContents = string.Empty;

            if (param.manualSetting)
            {
                string minuteString = form.showInputBox("タイマーを起動します。何分に設定しますか？", System.Windows.Forms.ImeMode.NoControl);
                if (string.IsNullOrEmpty(minuteString))
                {
                    // An empty or null entry starts a zero-minute timer.
                    timerMinute = 0;
                }
                else if (!int.TryParse(minuteString, out timerMinute))
                {
                    // Text that is not a number is rejected with the error message.
                    return false;
                }
            }
            else
            {
                int sortid = param.sortID;
                TaskDataAccessor taskAccessor = TaskDataAccessor.getObject;

                TaskData task = taskAccessor.getTask(sortid);
                if (task == null)
                {
                    this.errorType = ErrorType.DataNotFound;
                    return false;
                }
                taskContents = task.Contents;

                // Both conditions are required; a finished task, or one without a valid start
                // time, gets its full forecast.
                if((task.isComplete == false) && (task.StartTime.IsValid)){
                    //開始時刻が登録されているけど未完了であるとき、
                    int nowElapse = TimeComponent.justNow().getSubtractionMinute(task.StartTime);
                    // For example, ForecastMin 30 with getSubtractionMinute returning 12 gives 18;
                    // a return of 45 gives -15, which is passed on unchanged.
                    timerMinute = task.ForecastMin - nowElapse;
                }
                else
                {
                    //それ以外
                    timerMinute = task.ForecastMin;
                }
            }

            // Manual mode never sets taskContents, so it takes the unlabeled overload; a task with
            // empty contents does the same.
            if(String.IsNullOrEmpty( taskContents)){
                form.showTimer(timerMinute);
            }
            else
            {
                form.showTimer(timerMinute, taskContents);
            }
            return true;
        }

        //-----------------------------------------------------------------
        protected override string turnMessage()
        {
            return this.DefaultNormalMessage;
        }

        //-----------------------------------------------------------------
        protected override string turnErrorMessage()
        {
            return this.DefaultErrorMessage;
        }

        //-----------------------------------------------------------------
        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }
    }
}
