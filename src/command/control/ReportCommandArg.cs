using System;
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.control
{
    class ReportCommandArg : StandardCommandArg
    {
        public TimeComponent reportTime { get; private set; }
        public bool AutoMode { get; private set; }

        /// <summary>
        /// With two tokens, the report is automatic at the current time. A third token containing
        /// ':' gives an explicit time, and anything else marks the argument invalid. Tokens after
        /// the third are ignored.
        /// </summary>
        protected override void split()
        {
            if (splitData.Length == 2)
            {
                AutoMode = true;
                reportTime = TimeComponent.justNow();
            }
            else if (splitData[2].Contains(":"))
            {
                reportTime = new TimeComponent(splitData[2]);
                AutoMode = false;
            }
            else
            {
                isValid = false;
            }
        }
    }
}
