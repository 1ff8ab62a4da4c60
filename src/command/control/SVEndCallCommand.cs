/*
 * Records an interruption that has already ended, reading its title from SVCallCommandArg. The
 * task is built as for a started interruption, then inserted, started, ended at the present time
 * and tagged "!!". The calls run in that order because each one finds the task by SortID. Their
 * results are not checked, and execute always returns true.
 */
using System;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.Control
{
    class SVEndCallCommand : AbCommand
    {
        private int sortID;

        protected override bool execute()
        {
            var param = (SVCallCommandArg)this.argument;

            TaskData data = new TaskData();
            var taskAcs = TaskDataAccessor.getObject;

            //usage: svcall [taskname]
            //    if [taskname] = none , "割り込み作業" is register
            data.Contents = String.IsNullOrEmpty(param.TaskTitle)
                                ? "- 割り込み作業 -" : "- " + param.TaskTitle;
            data.DoDate = SettingDataAccessor.getObject.getToday();
            data.TimeArea
                = TimeAreaDataAccessor.getObject
                                        .getDefaultTimeArea(TimeComponent.justNow()).ToUpper();
            if (string.IsNullOrEmpty(data.TimeArea))
                data.TimeArea = "Z";

            data.CategID = 0;
            data.ForecastMin = 0;
            data.TaskID = taskAcs.getMaxTaskID();
            data.SortID = taskAcs.getMaxSortID();

            // #####登録処理#####
            this.sortID = data.SortID;

            taskAcs.insertTask(data);
            
            // The start comes from getNextStartTime for the task's date and the end from the
            // current time, so the task spans from that derived time up to now.
            taskAcs.startTask(data.SortID
                , TaskDataAccessor.getObject.getNextStartTime(data.DoDate));
            taskAcs.endTask(data.SortID, TimeComponent.justNow());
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
