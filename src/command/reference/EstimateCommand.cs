using System;
using com.rennebex.kybernetes.data.accessor;
using System.Collections.Generic;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.view;
using System.Drawing;

namespace com.rennebex.kybernetes.command.reference
{
    /// <summary>
    /// Draws the per-slot estimate panel and then the one-week total panel; if the first step fails
    /// the second is skipped.
    /// </summary>
    public class EstimateCommand : AbCommand
    {

        protected override bool execute()
        {
            EstimateCommandArg arg = (EstimateCommandArg)argument;

            if (!estimateToday(arg)) return false;

            return getTotal();
        }

        /// <summary>
        /// A null targetDate means today, and only today gets the current time and predicted finish
        /// lines.
        /// </summary>
        private bool estimateToday(EstimateCommandArg param)
        {
            string dateStr = string.Empty;
            bool isToday;

            List<TaskData> planList;
            if (param.targetDate == null)
            {
                planList = TaskDataAccessor.getObject.getToDayTaskList();
                dateStr = "本日";
                isToday = true;
            }
            else
            {
                planList = TaskDataAccessor.getObject.getDailyTaskList(param.targetDate);
                dateStr = param.targetDate.getDateString();
                isToday = false;
            }

            List<TimeAreaCalcData> taList = TimeAreaDataAccessor.getObject.getAllTimeAreaForCalc();

            // Total forecast minutes of unfinished tasks across every slot; it drives the
            // predicted finishing time.
            int absRemainMin = 0;
            foreach (TaskData task in planList)
            {
                // Tasks whose TimeArea matches no slot string are silently left out of every
                // total, including absRemainMin.
                foreach (TimeAreaCalcData ta in taList)
                {
                    if (task.TimeArea.Equals(ta.AreaStr))
                    {
                        ta.ForcastMin += task.ForecastMin;
                        ta.ActualMin += task.RealMin;
                        if (!task.isComplete)
                        {
                            absRemainMin += task.ForecastMin;
                            // Completed tasks add to forecast and actual but never to remaining,
                            // so remaining can fall below forecast minus actual.
                            ta.RemainMin += task.ForecastMin;
                        }
                    }
                }
            }

            List<EstTextSet> dataList = new List<EstTextSet>();

            // Each EstTextSet is one printed fragment and the empty one ends a line, so each table
            // row is built from several pieces.
            dataList.Add(new EstTextSet(dateStr + "の作業見積もり及び実績"));
            dataList.Add(new EstTextSet());
            // The column header spacing must match the padding added to each fragment below, or
            // the columns drift.
            dataList.Add(new EstTextSet(" @ FROM-TO     Span  Forecast REAL  REMAIN "));
            dataList.Add(new EstTextSet());

            EstTextSet tempForcastText;
            EstTextSet tempActualText;
            EstTextSet tempRemainText;
            foreach (TimeAreaCalcData ta in taList)
            {
                dataList.Add(new EstTextSet(" " + ta.AreaStr + " "));
                // Start and end are padded to five characters so rows line up, for example "9:00"
                // becomes " 9:00".
                dataList.Add(new EstTextSet(getFiveLengthTimeStr(ta.StartTime) + "-" + getFiveLengthTimeStr(ta.EndTime) + " "));
                dataList.Add(new EstTextSet(new TimeComponent(ta.Span).ToString() + " "));
                //予想の色を設定
                if (ta.Span < ta.ForcastMin)
                {
                    tempForcastText = new EstTextSet(new TimeComponent(ta.ForcastMin).ToString(), Color.LightPink);
                }
                else if (ta.Span > ta.ForcastMin)
                {
                    tempForcastText = new EstTextSet(new TimeComponent(ta.ForcastMin).ToString(), Color.LightBlue);
                }
                else
                {
                    tempForcastText = new EstTextSet(new TimeComponent(ta.ForcastMin).ToString());
                }
                dataList.Add(tempForcastText);
                dataList.Add(new EstTextSet("    "));

                //実績の色を設定
                if (ta.Span < ta.ActualMin)
                {
                    tempActualText = new EstTextSet(new TimeComponent(ta.ActualMin).ToString(), Color.LightPink);
                }
                else if (ta.Span > ta.ActualMin)
                {
                    tempActualText = new EstTextSet(new TimeComponent(ta.ActualMin).ToString(), Color.LightBlue);
                }
                else
                {
                    tempActualText = new EstTextSet(new TimeComponent(ta.ActualMin).ToString());
                }
                dataList.Add(tempActualText);
                dataList.Add(new EstTextSet(" "));

                //残作業量の色を設定
                if (ta.RemainMin + ta.ActualMin > ta.ForcastMin)
                {
                    tempRemainText = new EstTextSet(new TimeComponent(ta.RemainMin).ToString(), Color.LightPink);
                }
                else if (ta.RemainMin + ta.ActualMin < ta.ForcastMin)
                {
                    tempRemainText = new EstTextSet(new TimeComponent(ta.RemainMin).ToString(), Color.LightBlue);
                }
                else
                {
                    tempRemainText = new EstTextSet(new TimeComponent(ta.RemainMin).ToString());
                }
                dataList.Add(tempRemainText);
                dataList.Add(new EstTextSet(" "));

                dataList.Add(new EstTextSet());
            }

            dataList.Add(new EstTextSet());

            if (isToday)
            {
                dataList.Add(new EstTextSet("現在時刻    : " + TimeComponent.justNow().ToString()));
                dataList.Add(new EstTextSet());
                dataList.Add(new EstTextSet("残り作業    : " + new TimeComponent(absRemainMin).ToString()));
                dataList.Add(new EstTextSet());
                // The finish time assumes the remaining work starts now with no breaks, for
                // example 14:00 plus 90 minutes gives 15:30.
                dataList.Add(new EstTextSet("予想終了時刻: " + TimeComponent.justNow().add(absRemainMin).ToString()));
                dataList.Add(new EstTextSet());
            }

            form.showOnEstConsole(dataList);
            return true;


        }

        /// <summary>
        /// One row per day returned by the totals view; today's row is highlighted blue.
        /// </summary>
        private bool getTotal()
        {
           
            List<EstTextSet> dataList = new List<EstTextSet>();
            List<TotalCountData> totalList = TotalViewAccessor.getObject.getTotalList();
            DateComponent today = SettingDataAccessor.getObject.getToday();

            dataList.Add(new EstTextSet("1週間の予想と実績"));
            dataList.Add(new EstTextSet());
            dataList.Add(new EstTextSet("日 付      予 想  実 績 "));
            dataList.Add(new EstTextSet());

            string temp;
            foreach(TotalCountData tc in totalList)
            {
                temp = string.Empty;
                temp += tc.Dodate.getDateString();
                temp += "(" + tc.Dodate.getDowStr() + ")"; 
                temp += "  ";
                temp += tc.ForecastTime.ToString();
                temp += "  ";
                temp += tc.RealTime.ToString() + " ";

                // Today's row is found by a zero day difference from the configured today, not
                // from the system clock.
                if (tc.Dodate.calculateDateDiff(today) == 0)
                {
                    dataList.Add(new EstTextSet(temp, Color.LightBlue));
                }
                else
                {
                    dataList.Add(new EstTextSet(temp));
                }
                dataList.Add(new EstTextSet());
                 
            }

            form.showOnTotalConsole(dataList);

            return true;
        }

        /// <summary>
        /// 4ケタの時刻を5つめのスペース込みで返却
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        protected string getFiveLengthTimeStr(TimeComponent time)
        {
            // Only a four-character result is padded; any other length is passed through
            // unchanged.
            string ret = time.ToString();
            if (ret.Length == 4)
            {
                ret = " " + ret;
            }
            return ret;
        }

        /// <summary>
        /// No command-line message, because the results are shown only on the estimate and total
        /// panels.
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
