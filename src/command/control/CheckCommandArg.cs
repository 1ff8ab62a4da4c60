/*
 * Parses the optional completion time for the check command from the third token. No third token
 * selects automatic mode, "now" in any letter case uses the current time, and a token containing a
 * colon, such as "18:30", is parsed as a time; anything else, for example "1830", marks the
 * argument invalid.
 */
using System;
using com.rennebex.kybernetes.command.template;
using System.Linq;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.control
{
    class CheckCommandArg : StandardCommandArg
    {
        /// <summary>
        /// 完了報告時刻
        /// </summary>
        public TimeComponent reportTime { get; private set; }
        public bool AutoMode { get; private set; }

        protected override void split()
        {
            // In automatic mode reportTime stays unset, so AutoMode has to be checked before
            // reading it.
            if (splitData.Length == 2)
            {
                // 引数なしの場合は自動設定する
                AutoMode = true;
            }
            else if(splitData[2].ToLower() == "now")
            {
                reportTime = TimeComponent.justNow();
                AutoMode = false;
            }
            else if (splitData[2].Contains(":"))
            {
                reportTime = new TimeComponent(splitData[2]);
                AutoMode = false;
            }
            else
            {
                // STXが入っていない場合はエラーとする
                isValid = false;
            }
        }
    }
}
