/*
 * Parses the timer argument. No argument selects manual entry, an integer second element selects
 * that task number, and anything else is invalid.
 */
using System;

namespace com.rennebex.kybernetes.command
{
    class TimerCommandArg : CommandArg
    {
        private bool isValid = false;

        public bool manualSetting { get; private set; }
        public int sortID { get; private set; }

        public bool getSplitResult()
        {
            return this.isValid;
        }

        public void split(string arguments)
        {
            // Split on single spaces, so "timer  5" has an empty second element and fails.
            string[] splitRet = arguments.Split(' ');

            int tryParseInt;
            
            if(splitRet.Length == 1){
                this.manualSetting = true;
                this.isValid = true;
            }
            else if (int.TryParse(splitRet[1], out tryParseInt))
            {
                this.manualSetting = false;
                this.sortID = tryParseInt;
                this.isValid = true;
            }
            else
            {
                this.manualSetting = false;
                this.isValid = false;
            }
        }
    }
}
