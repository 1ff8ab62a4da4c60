using System;

using System.Windows.Forms;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.reference
{
    class SimulateCommandArg : CommandArg
    {
        public DateComponent targetDate { get; private set; }

        /// <summary>
        /// A bare command leaves targetDate null, which SimulateCommand reads as today; a second
        /// token that DateComponent rejects fails the split.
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
                try
                {
                    targetDate = new DateComponent(param[1]);
                }
                catch (Exception)
                {
                    isValid = false;
                }
            }

            
        }

        private bool isValid = true;

        /// <summary>
        /// Reports success unless the date text was rejected.
        /// </summary>
        public bool getSplitResult()
        {
            return isValid;
        }
    }
}
