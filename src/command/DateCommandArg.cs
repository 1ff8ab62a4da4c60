/*
 * Parses the date command's argument into a DateComponent held in TodayDateComp, and records in
 * splitResult whether parsing succeeded.
 */
using System;

using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command
{
    class DateCommandArg : CommandArg
    {
        private Boolean splitResult;

        public void split(String arguments)
        {
            String[] commandset = arguments.Split(' ');

            // A bare date has nothing to parse, so it fails.
            if (commandset.Length < 2)
            {
                splitResult = false;
                return;
            }

            String dateStr = commandset[1];

            //todayチェック
            if (dateStr.ToLower() == "today")
            {
                // "today", in any letter case, uses the system date formatted as yyyyMMdd.
                TodayDateComp = new DateComponent(DateTime.Today.ToString(@"yyyyMMdd"));
                splitResult = true;
                return;
            }

            //日付変更のチェック
            try
            {
                // Any other text goes straight to the DateComponent constructor. An exception
                // there is swallowed and becomes splitResult false instead of propagating.
                TodayDateComp = new DateComponent(dateStr);
                splitResult = true;
                return;
            }
            catch (Exception)
            {
                //何もしない
            }

            splitResult = false;
            return;
        }

        /// <summary>
        /// 本日を格納
        /// </summary>
        public DateComponent TodayDateComp { get; private set; }

        public Boolean getSplitResult()
        {
            return this.splitResult;
        }
    }
}
