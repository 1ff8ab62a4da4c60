/*
 * Prints the tasks currently in progress with their start time, forecast and elapsed minutes. When
 * none are running, it prints how many minutes have passed since the time getNextStartTime returns
 * for today, if that time is valid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.view;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.reference
{
    class PwdCommand : AbCommand
    {
        protected override bool execute()
        {
            // 現在実施中のタスクを取得する
            List<TaskData> taskList = TaskDataAccessor.getObject.getPwdTaskList();
            List<String> messageList = new List<string>();
            int elTime;

            if(taskList.Count >0)
            {
                messageList.Add("現在実施中のタスクは以下のとおりです。");
                messageList.Add(string.Empty);

                foreach(TaskData task in taskList)
                {
                    messageList.Add(task.SortID + "  " + task.Contents + " (" + task.Category + ") ");
                    messageList.Add(" " + task.StartTime.ToString() + "～ 予想:" + task.forecastHour + "時間");
                    // Elapsed minutes are compared with ForecastMin. With 50 elapsed and a
                    // forecast of 30, the line reports 20 minutes over; with 20 elapsed it reports
                    // 10 left. An exact match falls into the remaining branch and shows 0 left.
                    elTime = TimeComponent.justNow().getSubtractionMinute(task.StartTime);
                    if(elTime > task.ForecastMin)
                    {
                        messageList.Add(" 現在" + elTime + "分経過 " + (elTime - task.ForecastMin) + "分 オーバー");
                    }
                    else
                    {
                        messageList.Add(" 現在" + elTime + "分経過 あと" + (task.ForecastMin - elTime) + "分");
                    }
                }
            }
            else
            {
                // 現在実施中のタスクがない場合は直近のタスクを取得し、
                // 時間が経過している旨の情報を付加する

                messageList.Add("現在実施中のタスクはありません。");
                // This is the same lookup StartCommand's automatic mode uses; a null or invalid
                // result adds no elapsed line.
                TimeComponent tmpTime = TaskDataAccessor.getObject.getNextStartTime(SettingDataAccessor.getObject.getToday());

                if(tmpTime != null && tmpTime.IsValid)
                {
                    elTime = TimeComponent.justNow().getSubtractionMinute(tmpTime);
                    messageList.Add("直近タスク完了から" + elTime + "分経過");
                }
            }

            form.addMultiText(messageList);

            // The text goes straight to the form, so turnMessage returns an empty string, and
            // execute always returns true.
            return true;
        }

        protected override string turnMessage()
        {
            return string.Empty;
        }

        protected override string turnErrorMessage()
        {
            return DefaultErrorMessage;
        }

        protected override string turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }
    }
}
