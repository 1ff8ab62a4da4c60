using System;
using com.rennebex.kybernetes.command.template;
using System.Linq;

using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.control
{
    class EndCommandArg : StandardCommandArg
    {
        public TimeComponent EndTime { get; private set; }
        /// <summary>
        /// splitData[2] is the end time. If it is absent or "now" in any case, the current time is
        /// used. A token containing ":" is parsed as a time; anything else is invalid.
        /// </summary>
        protected override void split()
        {
            if (this.splitData.Length < 3)
            {
                this.EndTime = TimeComponent.justNow();
                this.isValid = true;
            }
            else if (this.splitData[2].ToLower() == "now")
            {
                this.EndTime = TimeComponent.justNow();
                this.isValid = true;
            }
            else if (this.splitData[2].Contains(":"))
            {
                this.EndTime = new TimeComponent(this.splitData[2]);
                this.isValid = true;
            }
            else
            {
                this.isValid = false;
            }

        }
    }
}
