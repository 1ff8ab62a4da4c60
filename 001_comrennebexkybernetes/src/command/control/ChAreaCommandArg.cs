/*
 * Reads the third token of a command as the name of the next time area and upper-cases it, or
 * marks the argument invalid when only two tokens are present or the token has no ASCII letter.
 */
using System;
using System.Text.RegularExpressions;

namespace com.rennebex.kybernetes.command.control
{
    /// <summary>
    /// 時間帯の遷移先を指定するコマンドの引数。
    /// </summary>
    class ChAreaCommandArg : StandardCommandArg
    {
        /// <summary>
        /// 次の時間帯
        /// </summary>
        public string nextTimeArea
        {
            get;
            private set;
        }

        protected override void split()
        {
            if (this.splitData.Length == 2)
            {
                this.isValid = false;
            }
            else
            {
                string arg = this.splitData[2];
                // The pattern is unanchored, so one letter anywhere passes: "night2" becomes
                // "NIGHT2", while "123" is rejected.
                if (Regex.IsMatch(arg, @"[a-zA-Z]"))
                {
                    this.nextTimeArea = arg.ToUpper();
                    this.isValid = true;
                }
                else
                {
                    this.isValid = false;
                }
            }
        }
    }
}
