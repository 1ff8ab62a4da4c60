/*
 * Shows or changes the logging level kept in settings. With showMode set, execute only reads the
 * current LogMode into the message. Otherwise it calls the matching change method on
 * SettingDataAccessor and returns that call's result, after storing a notice that the change
 * applies after a restart.
 */
using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.command.SYSTEM;

namespace com.rennebex.kybernetes.command.system
{
    class LogModeCommand : AbCommand
    {
        private LogModeCommandArg param;
        /// <summary>
        /// Filled by execute and returned unchanged by turnMessage; the default branch never sets
        /// it.
        /// </summary>
        private string message;

        protected override bool execute()
        {
            param = (LogModeCommandArg)argument;
            SettingDataAccessor accessor = SettingDataAccessor.getObject;
            if (param.showMode)
            {
                LogMode log = accessor.getLogMode();
                message = "現在のログモードは " + log.ToString() + " です。";
                return true;
            }
            else
            {
                switch (param.LogModeToChange)
                {
                    case LogMode.Debug:
                        message = "ログモードをDebugに変更します。変更は再起動後に有効になります。";
                        return accessor.changeLogModeToDebug();
                    case LogMode.Trace:
                        message = "ログモードをTraceに変更します。変更は再起動後に有効になります。";
                        return accessor.changeLogModeToTrace();
                    case LogMode.Error:
                        message = "ログモードをErrorに変更します。変更は再起動後に有効になります。";
                        return accessor.changeLogModeToError();
                    // Any LogMode value other than the three handled ones fails without touching
                    // settings, and the default error text is used.
                    default:
                        return false;
                }
            }
        }

        protected override string turnMessage()
        {
            return message;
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
