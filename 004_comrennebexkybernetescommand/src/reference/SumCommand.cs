/*
 * Adds up the forecast and actual minutes of every task listed by sort ID and shows both totals in
 * the form, as a time and as plain minutes.
 */
using System.Collections.Generic;

using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.reference
{
    class SumCommand : AbCommand
    {
        protected override bool execute()
        {
            SumCommandArg param = (SumCommandArg)argument;
            List<int> target = param.targetData;

            int forecastMin = 0;
            int realMin = 0;

            // Unknown sort IDs are skipped silently and an ID listed twice is counted twice; IDs 3
            // and 3 with a 30-minute forecast give 60.
            foreach (int sortID in target)
            {
                TaskData data = TaskDataAccessor.getObject.getTask(sortID);
                if (data != null)
                {
                    forecastMin += data.ForecastMin;
                    realMin += data.RealMin;
                }
            }

            TimeComponent forecast = new TimeComponent(forecastMin);
            TimeComponent real = new TimeComponent(realMin);

            List<string> multiData = new List<string>();
            multiData.Add("合計：");
            multiData.Add("予想時間：" + forecast.ToString() + " ( " + forecast.TotalMinute + " 分)");
            multiData.Add("実績時間：" + real.ToString() + " ( " + real.TotalMinute + " 分)");

            form.addMultiText(multiData);

            return true;
        }

        /// <summary>
        /// The totals are already written into the form, so the status message is empty.
        /// </summary>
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
