using System;

using System.Windows.Forms;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.reference
{
    class SimulateCommandArg : CommandArg
    {
        public DateComponent targetDate { get; private set; }

        /// <summary>
        /// A bare command leaves targetDate null, which EstimateCommand reads as today; any second
        /// token is handed to DateComponent unchecked.
        /// </summary>
        public void split(string arguments)
        {
            string[] param = arguments.Split(new char[]{' '});

            if(param.Length == 1)
            {
                targetDate = null;
            }
            else
            {
                targetDate = new DateComponent(param[1]);
            }

            
        }

        /// <summary>
        /// Always reports success, so any problem with the date text only surfaces inside
        /// DateComponent.
        /// </summary>
        public bool getSplitResult()
        {
            return true;
        }
    }
}
