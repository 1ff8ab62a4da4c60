/*
 * Parses the logmode command. A bare logmode asks to show the current mode, and a second token of
 * debug, trace or error, matched without regard to case, selects the mode to switch to. isValid
 * records the outcome for getSplitResult.
 */
using System;

using com.rennebex.kybernetes.control;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    /// <summary>
    /// logmodeの引数指定クラス
    /// </summary>
    class LogModeCommandArg : CommandArg
    {
        /// <summary>
        /// 登録済みのログモードを取得する場合true。
        /// 引数なし。
        /// </summary>
        public Boolean showMode { get; private set; }

        /// <summary>
        /// ログモードを変更する時、代入する表現
        /// </summary>
        public LogMode LogModeToChange { get; private set; }

        private Boolean isValid;

        /// <summary>
        /// 戻り値不要
        /// </summary>
        public void split(String arguments)
        {
            String[] args = arguments.Split(' ');

            if (args.Length == 1)
            {
                this.showMode = true;
                this.isValid = true;
                return;
            }

            // From here on the input is a change request, so an unrecognised word such as "logmode
            // verbose" is invalid instead of falling back to show mode.
            this.showMode = false;

            // Example: "logmode TRACE" lowercases to "trace" and sets LogModeToChange to
            // LogMode.Trace.
            if (String.Equals(args[1].ToLower(), "debug"))
            {
                LogModeToChange = LogMode.Debug;
                this.isValid = true;
            }
            else if (String.Equals(args[1].ToLower(), "trace"))
            {
                LogModeToChange = LogMode.Trace;
                this.isValid = true;
            }
            else if (String.Equals(args[1].ToLower(), "error"))
            {
                LogModeToChange = LogMode.Error;
                this.isValid = true;
            }
            else
            {
                this.isValid = false;
            }
        }
        public Boolean getSplitResult()
        {
            return this.isValid;
        }
    }
}
