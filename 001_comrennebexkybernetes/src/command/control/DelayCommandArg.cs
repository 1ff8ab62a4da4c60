using System;
using System.Linq;

using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.control
{
    class DelayCommandArg : StandardCommandArg
    {



        public DateComponent nextDate { get; private set; }

        public int DateToSkip { get; private set; }

        /// <summary>
        /// With exactly three tokens, a token containing "/" is a date with the slashes removed. A
        /// token shorter than 4 characters is a day count, and one that is not numeric makes the
        /// argument invalid. Anything else is passed as a date unchanged. The field not set keeps its
        /// default.
        /// </summary>
        protected override void split()
        {
            if (this.splitData.Length==3)
            {
                if (this.splitData[2].Contains("/"))
                {
                    this.nextDate = new DateComponent(this.splitData[2].Replace("/", ""));
                }
                else if (this.splitData[2].Length<4)
                {
                    int days;
                    if (!int.TryParse(this.splitData[2], out days))
                    {
                        this.isValid = false;
                        return;
                    }
                    this.DateToSkip = days;
                }
                else
                {
                    this.nextDate = new DateComponent(this.splitData[2]);
                }

                this.isValid = true;
            }
            else if (this.splitData.Length==2)
            {
                // With two tokens there is no target: nextDate is null and DateToSkip is
                // int.MinValue.
                this.nextDate = null;
                this.DateToSkip = int.MinValue;
                this.isValid = true;
            }
            else
            {
                this.isValid = false;
            }
            
        }
    }
}
