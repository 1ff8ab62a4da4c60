/*
 * Projects when the day's remaining tasks will run and writes the schedule as lines of text to the
 * form. It takes the tasks for the target date, or for today when no date is given. Each
 * incomplete task is chained from the current time using its forecast minutes. The output ends
 * with the projected finish time, and with no tasks the command fails with a message.
 */
namespace com.rennebex.kybernetes.command.reference
{
    using com.rennebex.kybernetes.data;
    using com.rennebex.kybernetes.data.accessor;
    using System.Collections.Generic;
    using com.rennebex.kybernetes.data.DAO;

    class SimulateCommand : AbCommand
    {

        //実行メッセージ
        private string message;

        //コマンドに提供する値とパーサ処理を行うクラスの取得
        SimulateCommandArg simulateCommandArg 
        {
            get {
                return (SimulateCommandArg)base.argument;
            }
        }

        /// <summary>
        /// Estrella用にビュー表示用文字列の加工
        /// </summary>
        /// <returns>処理結果</returns>
        protected override bool execute()
        {
            //対象日付
            DateComponent targetDate = simulateCommandArg.targetDate;
            //システム日付
            DateComponent systemDataComp = SettingDataAccessor.getObject.getToday();
            
            TaskDataAccessor taskAccessor = TaskDataAccessor.getObject;

            List<TaskData> dailyList;
            List<string> retLst =  new List<string>();
            
            if(targetDate != null) {
                dailyList = taskAccessor.getDailyTaskList(targetDate);
            }
            else {
                dailyList = taskAccessor.getToDayTaskList();
            }


            if(dailyList.Count == 0)
            {
                this.message = "対象タスクがありません。";
                return false;
            }

            TimeComponent tmpTimeComp = TimeComponent.justNow();

            retLst.Add("現在の時刻 " + tmpTimeComp.ToString());
            retLst.Add(string.Empty);

            // Only the first incomplete task that has a valid start time resets the clock to that
            // start. Any later task with a valid start time is skipped entirely.
            bool first = false;
            string tmpStart;
            string tmpEnd;

            foreach(TaskData taskdata in dailyList)
            {
                if(taskdata.isComplete) continue;

                //実績時間がセットされているものは終わらなかったタスクであるのでそこを切り上げる。
                if(taskdata.StartTime.IsValid)
                {
                    if(first) continue;
                    tmpTimeComp = taskdata.StartTime;
                    first = true;
                }
                // Each row starts where the previous one ended. For example, from 10:00 with
                // forecasts 30 and 45 the rows are 10:00 ～ 10:30 and 10:30 ～ 11:15.
                tmpStart = tmpTimeComp.ToString();
                //予測時間を加算して次回行を作成していく                    
                tmpTimeComp.add(taskdata.ForecastMin);
                
                // Times are not wrapped at midnight, so 23:30 plus 60 minutes shows as 24:30.
                tmpEnd= tmpTimeComp.ToString();
                retLst.Add(" " + taskdata.SortID + " "  + tmpStart + " ～ " + tmpEnd + "  " + taskdata.Contents);
            }

            retLst.Add(string.Empty);
            retLst.Add("終了予定時間 " + tmpTimeComp.ToString());
            form.addMultiText(retLst);

            return true;
        }

        /// <summary>
        /// Success shows only the lines added to the form, so no status text is returned.
        /// </summary>
        protected override string turnMessage()
        {
            return string.Empty;
        }

        protected override string turnErrorMessage() {
            return string.IsNullOrEmpty(this.message) ? DefaultErrorMessage : this.message;
        }

        protected override string turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }


    }
}
