/*
 * Reads the optional start time from the third element of splitData. Two elements select AutoMode
 * and leave StartTime unset. "now" in any case uses the current time, text with a colon is parsed
 * by TimeComponent, and anything else marks the input invalid.
 */
using System;
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command
{
    class StartCommandArg : StandardCommandArg
    {
        public TimeComponent StartTime { get; private set; }
        public bool AutoMode { get; private set; }

        protected override void split()
        {
            if (this.splitData.Length == 2)
            {
                this.AutoMode = true;
            }
            else if (this.splitData[2].ToLower() == "now")
            {
                this.StartTime = TimeComponent.justNow();
                this.AutoMode = false;
            }
            else if(this.splitData[2].Contains(":")){
                this.StartTime = new TimeComponent(this.splitData[2]);
                this.AutoMode = false;
            }else
            {
                this.isValid = false;
            }
        }
    }
}
