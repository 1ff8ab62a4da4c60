/*
 * Registers an interruption task and starts it at once. The new task gets its title, the
 * configured current date and the default time area for the present time ("Z" when that is empty).
 * Its category and forecast are 0, and its TaskID and SortID come from getMaxTaskID and
 * getMaxSortID. It is inserted, started now and tagged "!!" in that order, because the later calls
 * find it by SortID. Their results are not checked, and execute always returns true.
 */
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data;
using System;

namespace com.rennebex.kybernetes.command.Control
{
    class SVCallCommand : AbCommand
    {
        /// <summary>
        /// Kept so turnMessage can report the new task's sort number.
        /// </summary>
        private int sortID;

        protected override bool execute()
        {
            var param = (SVCallCommandArg)this.argument;
            TaskData data = new TaskData();
            var taskAcs = TaskDataAccessor.getObject;

            //usage: svcall [taskname]
            //    if [taskname] = none , "割り込み作業" is register
            data.Contents  = String.IsNullOrEmpty(param.TaskTitle )
                                ? "- 割り込み作業 -" : "- " + param.TaskTitle;
            data.DoDate    = SettingDataAccessor.getObject.getToday();
            data.TimeArea
                = TimeAreaDataAccessor.getObject
                                        .getDefaultTimeArea(TimeComponent.justNow()).ToUpper();
            if (string.IsNullOrEmpty(data.TimeArea))
                data.TimeArea = "Z";

            data.CategID = 0;
            data.ForecastMin = 0;
            data.TaskID = taskAcs.getMaxTaskID();
            data.SortID = taskAcs.getMaxSortID();

            //登録処理
            sortID = data.SortID;
            taskAcs.insertTask(data);

            taskAcs.startTask(data.SortID, TimeComponent.justNow());
            taskAcs.updateTagofTask(data.SortID, "!!");

            return true;
        }

        protected override string turnMessage()
        {
            return "割り込みタスク " + this.sortID + " を追加しました。";
        }

        protected override string turnErrorMessage()
        {
            return this.DefaultErrorMessage;
        }

        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }
    }
}
