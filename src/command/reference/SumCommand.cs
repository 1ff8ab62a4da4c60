using System;
using System.Collections.Generic;

using System.Windows.Forms;

using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.view;

namespace com.rennebex.kybernetes.command.reference
{
    class SumCommand : AbCommand
    {
        //---------------------------------------------------------------------
        //
        //  EXECUTION
        //
        //---------------------------------------------------------------------

        protected override Boolean execute()
        {
            // The IDs are sort IDs passed to getTask.
            SumCommandArg arg = (SumCommandArg)this.argument;
            List<int> targetIDList = arg.targetData;

            int sumForecastMin = 0;
            int sumRealMin = 0;

            // タスクを求めて
            TaskData taskDataForCalc;

            foreach (int id in targetIDList)
            {
                taskDataForCalc = TaskDataAccessor.getObject.getTask(id);

                // IDs with no matching task are skipped silently. An empty list prints zero
                // totals.
                if (taskDataForCalc != null)
                {

                    sumForecastMin = sumForecastMin + taskDataForCalc.ForecastMin;
                    sumRealMin = sumRealMin + taskDataForCalc.RealMin;
                }
            }

            // Each total is shown formatted and again as raw minutes in parentheses. For example,
            // 90 minutes is printed with "( 90 分)".
            TimeComponent forecastTimeComponent = new TimeComponent(sumForecastMin);
            TimeComponent realTimeComponent = new TimeComponent(sumRealMin);

            List<string> stringList = new List<string>();

            stringList.Add("合計：");
            stringList.Add("予想時間："
                + forecastTimeComponent.ToString()
                + " ( " + forecastTimeComponent.TotalMinute + " 分)");
            stringList.Add("実績時間："
                + realTimeComponent.ToString()
                + " ( " + realTimeComponent.TotalMinute + " 分)");

            // Sumの返事
            form.addMultiText(stringList);

            return true;
        }

        protected override String turnMessage()
        {
            // 出力されることは無い
            return "";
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
