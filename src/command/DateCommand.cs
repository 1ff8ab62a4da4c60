/*
 * Sets the application's current working date. DateCommandArg reads the second word, accepting
 * "today" in any case or any text that DateComponent accepts. It reports failure when the word is
 * missing or the constructor throws. DateCommand then stores the parsed date through
 * SettingDataAccessor.setToday and keeps the argument so turnMessage can echo the date back.
 */
using System;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.command
{
    class DateCommandArg : CommandArg
    {
        private bool splitResult = false;

        public DateComponent TodayDateComp { get; private set; }

        //日付は、”今日” もしくは”yyyyMMdd”形式を指定する。
        public void split(string arguments)
        {
            string[] splitarg = arguments.Split(' ');
            if (splitarg.Length < 2)//引数が足りないケース
            {
                this.splitResult = false;
                return;
            }
            //以下、引数が足りているケース
            string dateText = splitarg[1];

            if (dateText.ToLower() == "today")
            {
                // "today" is turned into the system date formatted as yyyyMMdd, so it passes
                // through the same DateComponent constructor as a typed date.
                this.TodayDateComp = new DateComponent(DateTime.Today.ToString("yyyyMMdd"));
                this.splitResult = true;
                return;
            }

            try
            {
                this.TodayDateComp = new DateComponent(dateText);
                this.splitResult = true;
            }
            catch (Exception)
            {
                // Any exception from DateComponent, whatever its kind, becomes a failed split
                // instead of propagating.
                this.splitResult = false;
            }
        }

        public bool getSplitResult()
        {
            return this.splitResult;
        }
    }

    class DateCommand : AbCommand
    {
        private DateCommandArg param;

        protected override bool execute()
        {
            // The cast argument is kept in a field because turnMessage reads the date after
            // execute has finished.
            this.param = (DateCommandArg)this.argument;
            return SettingDataAccessor.getObject.setToday(param.TodayDateComp);
        }

        protected override string turnMessage()
        {
            return "現在の日付を " + this.param.TodayDateComp.getDateString()
                    + " に変更しました。";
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
