/*
 * Shows or changes the stored log mode. When the argument asks only to show, the current mode is
 * read from the settings accessor and put into the message. Otherwise the requested mode picks one
 * of three setters on that accessor, and the setter's result becomes the command's result. The
 * message for a change says it takes effect after a restart.
 */
using System;

using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.control;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    class LogModeCommand : AbCommand
    {
       
        LogModeCommandArg param;

        String message;

        protected override bool execute()
        {
             
            param = (LogModeCommandArg)argument;

            SettingDataAccessor sda = SettingDataAccessor.getObject;

            // Show mode returns before the switch, so LogModeToChange is never examined in that
            // case.
            if (param.showMode)
            {
                LogMode logMode = sda.getLogMode();
                message = "現在のログモードは " + logMode.ToString() + " です。";
                return true;

            }
           
           switch(param.LogModeToChange){

               //ログモード変更
               case LogMode.DEBUG:
                   message = "ログモードをDebugに変更します。変更は再起動後に有効になります。";
                   return sda.changeLogModeToDebug();


               case LogMode.TRACE:
                   message = "ログモードをTraceに変更します。変更は再起動後に有効になります。";
                   return sda.changeLogModeToTrace();

               case LogMode.ERROR:
                   message = "ログモードをErrorに変更します。変更は再起動後に有効になります。";
                   return sda.changeLogModeToError();

               // Any other mode fails without setting a message, so the default error text is what
               // the user sees.
               default:
                   return false;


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
