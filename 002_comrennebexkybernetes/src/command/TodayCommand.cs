/*
 * Reports the date currently stored in settings as year / month / day, followed by the day-of-week
 * string from the date object.
 */
using System;

using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.control.Dialog;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command
{
    /// <summary>
    /// today command
    /// </summary>
    class TodayCommand : AbCommand
    {
        private String todaystr;

        /// <summary>
        /// 本メソッドのオーバーライド実装を行う。
        /// </summary>
        /// <returns></returns>
        protected override bool execute()
        {
            var today = SettingDataAccessor.getObject.getToday();
            // todaystr is kept in a field because turnMessage builds the reply from it, so
            // turnMessage relies on execute having run first. The pattern puts spaces around each
            // slash, and the day-of-week text follows in parentheses.
            this.todaystr = today.getDateString(@"yyyy / MM / dd") +"(" + today.getDowStr() + ")";
            return true;
        }

        protected override String turnMessage()
        {
            return String.Format(@"現在の設定日時は {0} です。", this.todaystr);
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
