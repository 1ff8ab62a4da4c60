/*
 * Parses the optional second token as a target date, leaving it null when there is none; split
 * never fails, so getSplitResult always returns true.
 */
using System;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.reference
{
    class SimulateCommandArg : CommandArg
    {
        public DateComponent targetDate { get; private set; }

        public void split(string arguments)
        {
            string[] tmp = arguments.Split(' ');

            if (tmp.Length == 1)
            {
                targetDate = null;
                return;
            }

            targetDate = new DateComponent(tmp[1]);
            return;
        }

        public bool getSplitResult()
        {
            return true;
        }

    }
}
