/*
 * Shows or changes the logging mode kept in settings. With no argument, it reads the current mode
 * into the reply. With debug, trace or error, it calls the matching change method on
 * SettingDataAccessor and returns that method's result. The reply says the change applies after a
 * restart.
 */
using System;

using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.data.accessor;
using System.Security.AccessControl;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    /// <summary>
    /// LogMode commnad implementation class.
    /// </summary>
    class LogModeCommand : AbCommand
    {
        LogModeCommandArg param;
        String message;

        /// <summary>
        /// 本メソッドのオーバーライド実装を行う。
        /// </summary>
        /// <returns></returns>
        protected override bool execute()
        {
            this.param = (LogModeCommandArg)base.argument;
            SettingDataAccessor setOb = SettingDataAccessor.getObject;

            if (this.param.showMode)
            {
                var lmode = setOb.getLogMode ();
                this.message = @"現在のログモードは " + lmode.ToString () + @" です。";
                return true;
            }

            // The message is set before the change call, so it is already filled in even when that
            // call returns false.
            switch (this.param.LogModeToChange)
            {
                case LogMode.Debug:
                    this.message = @"ログモードをDebugに変更します。変更は再起動後に有効になります。";
                    return setOb.changeLogModeToDebug();

                case LogMode.Trace:
                    this.message = @"ログモードをTraceに変更します。変更は再起動後に有効になります。";
                    return setOb.changeLogModeToTrace();

                case LogMode.Error:
                    this.message = @"ログモードをErrorに変更します。変更は再起動後に有効になります。";
                    return setOb.changeLogModeToError();

                default:
                    // Any other LogMode value fails without setting message.
                    return false;
            }
        }

        protected override String turnMessage()
        {
            return message;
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
