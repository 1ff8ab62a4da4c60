/*
 * Parses the third token as the new sort ID; two tokens or a non-number marks the arguments
 * invalid, while a successful parse leaves isValid as it was.
 */
using System;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.Control
{
    class ChnumCommandArg : template.StandardCommandArg
    {
        public int nextSortID { get; private set; }

        protected override void split()
        {
            int tmpSortID;

            if(splitData.Length == 2) {
                isValid = false;
                return;
            }

            if (Int32.TryParse(splitData[2], out tmpSortID))
            {
                nextSortID = tmpSortID;
                return;
            }

            isValid = false;
        }

    }
}
