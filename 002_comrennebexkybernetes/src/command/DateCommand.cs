/*
 * Changes the application's current date setting. DateCommandArg supplies the parsed
 * DateComponent, execute stores it through SettingDataAccessor and returns that call's result, and
 * turnMessage echoes the stored date back.
 */
using System;

using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.control.Period;
using com.rennebex.kybernetes.control.Dialog;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command
{
    /// <summary>
    /// Date command
    /// </summary>
    class DateCommand : AbCommand
    {
        private DateCommandArg param;

        /// <summary>
        /// 本メソッドのオーバーライド実装を行う。
        /// </summary>
        /// <returns></returns>
        protected override bool execute()
        {
            // The argument is kept in a field because turnMessage reads the date from it, so
            // turnMessage depends on execute having run first.
            this.param = (DateCommandArg)base.argument;

            return SettingDataAccessor.getObject.setToday(param.TodayDateComp);
        }

        protected override String turnMessage()
        {
            return @"現在の日付を " + this.param.TodayDateComp.getDateString() + " に変更しました。";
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
