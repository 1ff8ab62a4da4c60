using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command
{
    class TodayCommand : AbCommand
    {

        //-----------------------------------------------------------------
        private string todaystr;
        /// <summary>
        /// Reads the date from SettingDataAccessor.getToday and formats it as year / month / day
        /// with the day-of-week text in parentheses. todaystr is filled here and read by
        /// turnMessage, so execute must run first.
        /// </summary>
        protected override bool execute()
        {
            DateComponent today =  SettingDataAccessor.getObject.getToday();
            this.todaystr = today.getDateString("yyyy / MM / dd") + "(" + today.getDowStr() + ")";
            return true;
        }

        //-----------------------------------------------------------------
        protected override string turnMessage()
        {
            return "現在の設定日時は "+this.todaystr+" です。";
        }

        //-----------------------------------------------------------------
        protected override string turnErrorMessage()
        {
            return this.DefaultErrorMessage;
        }

        //-----------------------------------------------------------------
        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }
    }
}
