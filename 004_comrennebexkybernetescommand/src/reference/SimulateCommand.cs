/*
 * Prints a projected schedule of one day's unfinished tasks, using the argument's date, or today's
 * list when none is given. A running clock starts at the current time, and each task shown
 * advances it by ForecastMin. The final clock value is printed as the expected finish. If the list
 * is empty, message carries a no-tasks text for turnErrorMessage and execute returns false.
 */
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using System;
using System.Collections.Generic;

namespace com.rennebex.kybernetes.command.reference {
    class SimulateCommand : AbCommand {

        string message = null;

        protected override bool execute() {

            SimulateCommandArg param = (SimulateCommandArg)this.argument;
            DateComponent target = param.targetDate;
            DateComponent todate = SettingDataAccessor.getObject.getToday();
            TaskDataAccessor getObj = TaskDataAccessor.getObject;

            List<TaskData> dailyTasks;
            List<string> dailyTasksStr = new List<string>();

            if (target != null) {
                dailyTasks = getObj.getDailyTaskList(target);
            } else {
                dailyTasks = getObj.getToDayTaskList();
            }

            if (dailyTasks.Count == 0) {
                // 対象データが無い場合。
                message = "対象タスクがありません。";
                return false;
            }

            // まず、対象日の現在時刻を出力
            TimeComponent currentTime = TimeComponent.justNow();
            dailyTasksStr.Add("現在の時刻 " + currentTime.ToString());
            dailyTasksStr.Add(string.Empty);

            // Set once the first unfinished task with a valid start time has moved the clock to
            // that start. Later tasks with valid starts are skipped entirely.
            bool holdTimer = false;

            foreach (TaskData currentTask in dailyTasks) {

                // 終了済みタスクは出力しない
                if (currentTask.isComplete) {
                    continue;
                }

                // 対象日の現在時刻を処理 ～ 予想処理時間の表示。終了済みタスクは除く。
                if (currentTask.StartTime.IsValid) {
                    if (holdTimer) {
                        // 開始時間有効があった場合は抜ける。
                        continue;
                    }
                    currentTime = currentTask.StartTime;
                    holdTimer = true;
                }

                String startRange = currentTime.ToString();
                // add changes currentTime itself, so the end of one row is the start of the next.
                // Example: a clock at 10:00 with forecasts of 30 and 45 gives rows 10:00–10:30 and
                // 10:30–11:15.
                currentTime.add(currentTask.ForecastMin);
                String endRange = currentTime.ToString();

                dailyTasksStr.Add(" " + currentTask.SortID + " " + startRange + " ～ " + endRange + "  " + currentTask.Contents);

            }

            dailyTasksStr.Add(string.Empty);
            dailyTasksStr.Add("終了予定時間 " + currentTime.ToString());

            form.addMultiText(dailyTasksStr);

            return true;
        }

        protected override string turnMessage() {
            return string.Empty;
        }
        protected override string turnErrorMessage() {
            if (!string.IsNullOrEmpty(message)) {
                return message;
            } else {
                return DefaultErrorMessage;
            }
        }

        protected override string turnSplitErrorMessage() {
            return DefaultSplitErrorMessage;
        }
    }
}
