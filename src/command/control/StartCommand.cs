/*
 * Starts a task and then opens any path stored for it. In automatic mode the start time comes from
 * getNextStartTime for the task's date, and the command fails with its own message when no valid
 * time exists. In manual mode the given time is used after confirming the task exists.
 * turnErrorMessage prefers that stored message over the default one.
 */
using System;
using System.Diagnostics;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.control
{
    class StartCommand : AbCommand
    {
        /// <summary>
        /// Kept after execute because turnMessage reads the sort number from it.
        /// </summary>
        private StartCommandArg param;
        private String message;

        protected override bool execute()
        {
            bool isSuccess = false;
            TaskDataAccessor accessor = TaskDataAccessor.getObject;

            param = (StartCommandArg)argument;
            if(param.AutoMode)
            {
                // 自動モードの場合は終了しているタスクの一番最新の終了時刻を新たな時刻とする
                TaskData targetTask = accessor.getTask(param.sortID);
                if(targetTask != null)
                {
                    // 終了したタスクがあるかどうか判定
                    TimeComponent newTime = accessor.getNextStartTime(targetTask.DoDate);
                    // A null or invalid time means there is no usable earlier finish time; this is
                    // reported with its own message instead of DataNotFound.
                    if(newTime != null && newTime.IsValid)
                    {
                        isSuccess = accessor.startTask(targetTask.SortID, newTime);
                    }
                    else
                    {
                        message = "終了しているタスクが無いため、自動設定できません。最初は手動設定してください。";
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
                // 手動モードの場合はそのまま設定を行う
                // startTask succeeds even when no task has the number, so that is checked first.
                if(!param.dataExists())
                {
                    errorType = ErrorType.DataNotFound;
                    return false;
                }
                isSuccess = accessor.startTask(param.sortID, param.StartTime);
            }

            if(isSuccess)
            {
                // Runs only after a successful start. An empty or missing path skips the launch;
                // otherwise the path goes to Process.Start, which opens it with its associated
                // program.
                String path = accessor.getPath(param.sortID);
                if(!string.IsNullOrEmpty(path))
                {
                    Process.Start(path);
                }
            }

            return isSuccess;
        }

        protected override string turnMessage()
        {
            return "タスク " + param.sortID + " をスタートします。";
        }

        protected override string turnErrorMessage()
        {
            if(string.IsNullOrEmpty(message))
            {
                return DefaultErrorMessage;
            }
            else
            {
                return message;
            }
        }

        protected override string turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }
    }
}
