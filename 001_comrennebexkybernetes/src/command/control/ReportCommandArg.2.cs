using System;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.command.template;

namespace com.rennebex.kybernetes.command.Control
{
    /// <summary>
    /// Parses the report time; with no time argument the current time is used and AutoMode is set,
    /// otherwise the third token must contain a colon.
    /// </summary>
    class ReportCommandArg : StandardCommandArg
    {
        public TimeComponent reportTime { get; private set; }
        public bool AutoMode { get; private set; }
        
        protected override void split()
        {
            // splitData holds the command name, the task number and then the optional
            // time, so a length of 2 means no time was given.
            if (this.splitData.Length == 2)
            {
                this.AutoMode = true;
                this.reportTime = TimeComponent.justNow();
            }
            else if (this.splitData[2].Contains(":"))
            {
                this.reportTime = new TimeComponent(this.splitData[2]);
                this.AutoMode = false;
            }
            else
            {
                this.isValid = false;
            }
        }
    }
}
