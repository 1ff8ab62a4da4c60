/*
 * Creates an interruption task and starts it at once. The task is dated today, placed in the
 * current default time area, and given forecast 0 and category 0. It is inserted under fresh IDs,
 * started at the current time and tagged "!!". execute returns true regardless of what insertTask,
 * startTask or updateTagofTask return.
 */
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.Control {
    class SVCallCommand : AbCommand {
        /// <summary>
        /// Saved from the new task so turnMessage can name its number after execute.
        /// </summary>
        int sortID;
        protected override bool execute() {

            SVCallCommandArg param = (SVCallCommandArg)this.argument;

            TaskData newData = new TaskData();
            TaskDataAccessor accObj = TaskDataAccessor.getObject;
            
            // 値の格納
            newData.Contents = string.IsNullOrEmpty(param.TaskTitle) ? "- 割り込み作業 -" : "- " + param.TaskTitle;
            newData.DoDate = SettingDataAccessor.getObject.getToday();
            newData.TimeArea = TimeAreaDataAccessor.getObject.getDefaultTimeArea(TimeComponent.justNow()).ToUpper();
            // An empty time area falls back to "Z".
            if (string.IsNullOrEmpty(newData.TimeArea)) {
                newData.TimeArea = "Z";
            }
            newData.CategID = 0;
            newData.ForecastMin = 0;
            newData.TaskID = accObj.getMaxTaskID();
            newData.SortID = accObj.getMaxSortID();
            sortID = newData.SortID;

            // タスクの追加
            accObj.insertTask(newData);

            // すぐにスタートする
            accObj.startTask(newData.SortID, TimeComponent.justNow());

            // SV割込みタグの追加
            accObj.updateTagofTask(newData.SortID, "!!");

            return true;
        }
        protected override string turnMessage() {
            return "割り込みタスク " + sortID + " を追加しました。";
        }
        protected override string turnErrorMessage() {
            return DefaultErrorMessage;
        }
        protected override string turnSplitErrorMessage() {
            return DefaultSplitErrorMessage;
        }
    }
}
