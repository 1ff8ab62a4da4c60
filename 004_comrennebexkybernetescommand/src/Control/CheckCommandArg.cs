/*
 * Turns the optional third token into a report time: "now" in any case takes the current time,
 * text with a colon is parsed as a time, and anything else marks the arguments invalid.
 */
using System;
using System.Linq;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.Control
{
    class CheckCommandArg : template.StandardCommandArg
    {
        public TimeComponent reportTime { get; private set; }
        public bool AutoMode { get; private set; }

        protected override void split()
        {
            if(splitData.Length == 2)
            {
                // With only two tokens no time is read, so reportTime stays unassigned in auto
                // mode.
                AutoMode = true;
                return;
            }

            if (splitData[2].ToLower() == "now")
            {
                reportTime = TimeComponent.justNow();
                AutoMode = false;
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
