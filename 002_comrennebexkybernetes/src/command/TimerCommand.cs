/*
 * Starts the form's countdown timer. With no argument, the user types a number of minutes into an
 * input box. With a display number, the task is loaded and its forecast minutes become the limit,
 * reduced by the minutes already worked when the task is in progress. The task's contents, when
 * not empty, are passed to the timer along with the limit.
 */
using System;

using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command
{
    /// <summary>
    /// timerコマンドの実装クラス
    /// </summary>
    class TimerCommand : AbCommand
    {
        protected override bool execute()
        {
            TimerCommandArg param = (TimerCommandArg)base.argument;
            Int32 timelimit;
            String contents = String.Empty;

            if (param.manualSetting)
            {
                String resultMin = base.form.showInputBox(@"タイマーを起動します。何分に設定しますか？", System.Windows.Forms.ImeMode.NoControl);

                if (String.IsNullOrEmpty(resultMin))
                {
                    // An empty entry starts the timer with a limit of zero instead of failing.
                    timelimit = 0;
                }
                else if (!Int32.TryParse(resultMin, out timelimit))
                {
                    // Text that is not a number is rejected.
                    return false;
                }
            }
            else
            {
                Int32 displayID = param.sortID;
                TaskData data = TaskDataAccessor.getObject.getTask(displayID);

                if (data == null)
                {
                    // Records why execute fails when no task exists for that display number.
                    this.errorType = ErrorType.DataNotFound;
                    return false;
                }

                contents = data.Contents;

                // In progress means not complete and with a valid start time. Example: a forecast
                // of 60 with a start 45 minutes ago gives a limit of 15; once work passes the
                // forecast, the limit becomes negative.
                if (!data.isComplete && data.StartTime.IsValid)
                {
                    //進行中のものは再計算
                    Int32 workedMin = TimeComponent.justNow().getSubtractionMinute(data.StartTime);
                    timelimit = data.ForecastMin - workedMin;
                }
                else
                {
                    timelimit = data.ForecastMin;
                }
            }

            if (String.IsNullOrEmpty(contents))
            {
                form.showTimer(timelimit);
            }
            else
            {
                form.showTimer(timelimit, contents);
            }

            return true;
        }

        protected override String turnMessage()
        {
            return DefaultNormalMessage;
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
