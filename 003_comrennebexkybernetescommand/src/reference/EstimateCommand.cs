/*
 * Builds a per-time-area summary of today's tasks, or of a given date's, and shows it as lines of
 * text on the form. Each task's forecast and actual minutes are added to the entry whose AreaStr
 * equals its time area. The forecast minutes of incomplete tasks also go to that area's remaining
 * time and to a running total. The total, added to the current time, gives the expected finish
 * time in the last line.
 */
using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.command.reference
{
    public class EstimateCommand : AbCommand
    {
        override protected Boolean execute()
        {
            EstimateCommandArg args = (EstimateCommandArg)argument;
            List<TaskData> resultList;
            if (args.targetDate == null)
            {
                resultList = TaskDataAccessor.getObject.getToDayTaskList();
            }
            else
            {
                resultList = TaskDataAccessor.getObject.getDailyTaskList(args.targetDate);
            }
            
            List<TimeAreaCalcData> calcList = TimeAreaDataAccessor.getObject.getAllTimeAreaForCalc();

            int remainTime = 0;
            foreach (TaskData one in resultList)
            {
                foreach (TimeAreaCalcData calcPart in calcList)
                {
                    // A task whose time area matches no entry counts in no column and not in the
                    // total.
                    if (one.TimeArea.Equals(calcPart.AreaStr))
                    {
                        calcPart.ForcastMin = calcPart.ForcastMin + one.ForecastMin;
                        calcPart.ActualMin = calcPart.ActualMin + one.RealMin;
                        if (!one.isComplete)
                        {
                            // Only incomplete tasks count as remaining. For example, 30 and 60
                            // forecast minutes left give remainTime 90 and a finish time 90
                            // minutes from now.
                            remainTime = remainTime + one.ForecastMin;
                            calcPart.RemainMin = calcPart.RemainMin + one.ForecastMin;
                        }
                    }
                }
            }

            List<String> viewList = new List<string>();
            viewList.Add(" @ FROM-TO     Span  Forecast REAL  REMAIN ");
            foreach (TimeAreaCalcData calcPart in calcList)
            {
                String viewPart = " " + calcPart.AreaStr;
                viewPart += " ";
                viewPart += getFiveLengthTimeStr(calcPart.StartTime);
                viewPart += "-";
                viewPart += getFiveLengthTimeStr(calcPart.EndTime);
                viewPart += " ";
                viewPart += new TimeComponent(calcPart.Span).ToString();
                viewPart += " ";
                viewPart += new TimeComponent(calcPart.ForcastMin).ToString();
                viewPart += "    ";
                viewPart += new TimeComponent(calcPart.ActualMin).ToString();
                viewPart += " ";
                viewPart += new TimeComponent(calcPart.RemainMin).ToString();
                viewList.Add(viewPart);
            }
            viewList.Add(String.Empty);
            viewList.Add("現在時刻    : " + TimeComponent.justNow().ToString());
            viewList.Add("残り作業    : " + new TimeComponent(remainTime).ToString());
            viewList.Add("予想終了時刻: " + TimeComponent.justNow().add(remainTime).ToString());
            form.addMultiText(viewList);
            // Always true once the text is added.
            return true; 
        }
        /// <summary>
        /// Pads a 4-character time string with one leading space so the FROM and TO columns line
        /// up. Other lengths are returned unchanged.
        /// </summary>
        protected String getFiveLengthTimeStr(TimeComponent time)
        {
            String targetStr = time.ToString();
            if (targetStr.Length == 4)
            {
                targetStr = " " + targetStr;
            }
            return targetStr;
        }

        override protected String turnMessage()
        {
            return String.Empty;
        }

        override protected String turnErrorMessage()
        {
            return base.DefaultErrorMessage;
        }

        override protected String turnSplitErrorMessage()
        {
            return base.DefaultSplitErrorMessage;
        }
    }
}
