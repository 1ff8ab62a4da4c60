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

            // Every token after the command becomes a sort ID; a non-numeric token, such as the
            // empty one of a doubled space, makes the arguments invalid.
            for (int i = 1; i < tmp.Length; i++)
            {
                int id;
                if (!int.TryParse(tmp[i], out id))
                {
                    isValid = false;
                    return;
                }
                targetData.Add(id);
            }
        }

        public bool getSplitResult()
        {
            return isValid;
        }

    }
}
