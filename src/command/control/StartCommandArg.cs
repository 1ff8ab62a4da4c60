/*
 * Parses the start command: with no third token it switches to auto mode, "now" in any letter case
 * takes the current time, a token containing a colon is handed to TimeComponent as a time, and
 * anything else marks the argument invalid.
 */
using System;
using com.rennebex.kybernetes.command.template;
using System.Linq;

namespace com.rennebex.kybernetes.command.control
{
    /// <summary>
    /// コマンド「start」の引数。
    /// </summary>
    class StartCommandArg : StandardCommandArg
    {

        public data.TimeComponent StartTime
        {
            get;
            private set;
        }

        public bool AutoMode
        {
            get;
            private set;
        }

        protected override void split()
        {
            if (this.splitData.Length == 2)
            {
                // StartTime is left unset in auto mode.
                this.AutoMode = true;
            }
            else if (this.splitData[2].ToLower() == "now")
            {
                this.StartTime = data.TimeComponent.justNow();
                this.AutoMode = false;
            }
            else if (this.splitData[2].Contains(":"))
            {
                this.StartTime = new data.TimeComponent(this.splitData[2]);
                this.AutoMode = false;
            }
            else
            {
                this.isValid = false;
            }
        }
    }
}
