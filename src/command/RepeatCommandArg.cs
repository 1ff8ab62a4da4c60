/*
 * Reads the on/off value from the third element of splitData, compared in lower case. "on", "true"
 * and "1" enable repeat, and "off", "false" and "0" disable it. Any other word, or fewer than
 * three elements, marks the input invalid; elements after the third are ignored.
 */
using System;
using com.rennebex.kybernetes.command.template;

namespace com.rennebex.kybernetes.command
{
    class RepeatCommandArg : StandardCommandArg
    {
        public bool isRepeat { get; private set; }
        protected override void split()
        {
            
            if (this.splitData.Length >= 3)
            {

                string paramString = this.splitData[2];

                switch (paramString.ToLower()) { 
                    case "on":
                    case "true":
                    case "1":
                        this.isRepeat = true;
                        this.isValid = true;
                        break;

                    case "off":
                    case "false":
                    case "0":
                        this.isRepeat = false;
                        this.isValid = true;
                        break;

                    default:
                        this.isValid = false;
                        break;
                }

            }
            else
            {
                this.isValid = false;
            }
        }
    }
}
