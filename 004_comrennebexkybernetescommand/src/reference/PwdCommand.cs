/*
 * Prints the tasks in progress, from getPwdTaskList, to the form as several lines. For each task
 * it shows the number, contents, category, start time and forecast, then the minutes elapsed since
 * start compared with ForecastMin. With no task in progress, it instead reports the minutes since
 * the latest time getNextStartTime gives for today.
 */
using System.Collections.Generic;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.reference {
    class PwdCommand : AbCommand {

        protected override bool execute() {

            List<TaskData> pwdList = TaskDataAccessor.getObject.getPwdTaskList();

            List<string> target = new List<string>();

            if (pwdList.Count > 0) {

                target.Add("現在実施中のタスクは以下のとおりです。");
                target.Add(string.Empty);

                foreach (TaskData item in pwdList) {
                    target.Add(item.SortID + "  " + item.Contents + " (" + item.Category + ") ");
                    target.Add(" " + item.StartTime + "～ 予想:" + item.forecastHour + "時間");

                    // Example: a task started 40 minutes ago with a 30-minute forecast prints 40
                    // elapsed and 10 over. With a 60-minute forecast it prints 20 remaining. Equal
                    // values take the remaining branch and show 0.
                    int diff = TimeComponent.justNow().getSubtractionMinute(item.StartTime);
                    if (diff > item.ForecastMin) {
                        target.Add(" 現在" + diff + "分経過 " + (diff - item.ForecastMin) + "分 オーバー");
                    } else {
                        target.Add(" 現在" + diff + "分経過 あと" + (item.ForecastMin - diff) + "分");
                    }

                }

            } else {
                target.Add("現在実施中のタスクはありません。");

                TimeComponent latestStart = TaskDataAccessor.getObject.getNextStartTime(SettingDataAccessor.getObject.getToday());
                if(latestStart != null && latestStart.IsValid) {
                    int minutes = TimeComponent.justNow().getSubtractionMinute(latestStart);
                    target.Add("直近タスク完了から" + minutes + "分経過");
                }

            }

            form.addMultiText(target);

            return true;
        }

        protected override string turnMessage() {
            return string.Empty;
        }
        protected override string turnErrorMessage() {
            return DefaultErrorMessage;
        }
        protected override string turnSplitErrorMessage() {
            return DefaultSplitErrorMessage;
        }
    }
}
