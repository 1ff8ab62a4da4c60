using System;
using System.Collections.Generic;

namespace com.rennebex.kybernetes.command.reference
{
    class SumCommandArg : CommandArg
    {
        bool isValid;

        public List<int> targetData { get; private set; }

        public void split(string arguments)
        {
            string[] tmp = arguments.Split(' ');

            if (tmp.Length < 2)
            {
                isValid = false;
                return;
            }

            isValid = true;

            targetData = new List<int>();

            // Every token after the command becomes a sort ID. Convert.ToInt32 throws
            // FormatException on a non-numeric token.
            for (int i = 1; i < tmp.Length; i++)
            {
                targetData.Add(Convert.ToInt32(tmp[i]));
            }
        }

        public bool getSplitResult()
        {
            return isValid;
        }

    }
}
