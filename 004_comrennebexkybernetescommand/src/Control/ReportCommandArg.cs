/*
 * Reads the report time from the third token: with only two tokens it uses auto mode and the
 * current time, text with a colon is parsed as a time, and any other token marks the arguments
 * invalid.
 */
using System;
using System.Linq;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.Control
{
    class ReportCommandArg : template.StandardCommandArg
    {
        public TimeComponent reportTime { get; private set; }
        public bool AutoMode { get; private set; }

        protected override void split()
        {
            if (splitData.Length == 2)
            {
                AutoMode = true;
                reportTime = TimeComponent.justNow();
                return;
            }

            if (splitData[2].Contains(":"))
            {
                reportTime = new TimeComponent(splitData[2]);
                AutoMode = false;
                return;
            }

            isValid = false;
        }
    }
}
