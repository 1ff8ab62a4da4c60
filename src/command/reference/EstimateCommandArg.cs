using System;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.reference
{
    /// <summary>
    /// An optional second word is the date; otherwise today is used.
    /// </summary>
    class EstimateCommandArg : CommandArg
    {
        public DateComponent targetDate {get; private set;}
        public void split(String arguments)
        {
            String[] agrlist = arguments.Split(' ');
            if (agrlist.Length != 1)
            {
                // DateComponent may throw on a bad date; getSplitResult always reports success.
                targetDate = new DateComponent(agrlist[1]);
            }
            else
            {
                targetDate = null;
            }
        }


        public Boolean getSplitResult()
        {
            return true;
        }
    }
}
