/*
 * Parses a space-separated argument string into either manual mode or an integer sort ID, and
 * records whether parsing succeeded. Callers run split first, then read getSplitResult,
 * manualSetting and sortID. Before split, the result is false and both properties keep their
 * defaults.
 */
using System;

namespace com.rennebex.kybernetes.command.timer {
    class TimerCommandArg : CommandArg {
        private bool isValid = false;
        //if manualSetting = true, sortID should be ignored
        //(independent on the value)
        private bool manualSettingValue = false;
        public bool manualSetting
        {
            get { return manualSettingValue; }
            private set { manualSettingValue = value; }
        }
        //================
        private int sortIDValue = 0;
        public int sortID
        {
            get { return sortIDValue; }
            private set { sortIDValue = value; }
        }
        //================
        public bool getSplitResult()
        {
            return this.isValid;
        }
        //--------------
        public void split(string arguments)
        {
            string[] argumentSplits= arguments.Split(new char[] { ' ' });
            // The first token is skipped. A lone word gives one token and selects manual mode, and
            // only the second token is parsed. For "timer 3", sortID becomes 3 and the result is
            // valid.
            if (argumentSplits.Length < 2)
            {
                //default case. manual
                this.manualSetting = true;//force setting
                this.isValid = true;
            }
            else
            { 
                //has arguments
                this.manualSetting = false;
                //parse:
                int iResult;
                // For "timer abc", or "timer  3" with two spaces (an empty second token), parsing
                // fails. The result is then invalid and sortID keeps its previous value.
                if (Int32.TryParse(argumentSplits[1], out iResult))
                {
                    this.sortID=iResult;
                    this.isValid = true;
                }
                else
                {
                    //ambiguous
                    this.isValid = false;
                }
            }
        }
        //--------------
    }
}
