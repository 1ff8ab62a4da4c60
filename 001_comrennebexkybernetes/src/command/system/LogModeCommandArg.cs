/*
 * Parses the log-mode command line, split on single spaces. With no second word it asks to show
 * the current mode. Otherwise the second word, in any case, must be debug, trace or error, and the
 * outcome is held in isValid for getSplitResult.
 */
using System;

using com.rennebex.kybernetes.control;



namespace com.rennebex.kybernetes.command.SYSTEM
{
    class LogModeCommandArg :  CommandArg
    {
        //このオプションが発動されているかどうか
        public bool showMode { get; private set; }

        //切り替えモードが発動されているかどうか
        public LogMode LogModeToChange { get; private set; }

        private  bool isValid;

        public void split(string arguments)
        {
            string[] args = arguments.Split(' ');

            //オプションが最後まで来ていたら
            if (args.Length == 1)
            {
                showMode = true;
                isValid = true;
                return;
            }

            showMode = false;

            if (string.Equals(args[1].ToLower(), "debug"))
            {
                LogModeToChange = LogMode.Debug;
                isValid = true;
                return;
            }

            if (string.Equals(args[1].ToLower(), "trace"))
            {
                LogModeToChange = LogMode.Trace;
                isValid = true;
                return;
            }

            if (string.Equals(args[1].ToLower(), "error"))
            {
                LogModeToChange = LogMode.Error;
                isValid = true;
                return;
            }


            // Words after the second are ignored. An unknown second word leaves showMode false and
            // the split invalid.
            isValid = false;

        }

        public Boolean getSplitResult()
        {
            return isValid;
        }
    }
}
