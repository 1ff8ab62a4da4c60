/*
 * Reads the optional end time from the third element of splitData. A missing element or "now" in
 * any case means the current time, and text containing a colon is parsed by TimeComponent.
 * Anything else marks the input invalid.
 */
using System;
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command
{
    class EndCommandArg : StandardCommandArg
    {

        public TimeComponent EndTime { get; private set; }
        

        protected override void split()
        {
            if (this.splitData.Length < 3)
            {
                //3つ未満の場合は、現在時刻で入れたとみなす
                this.EndTime = TimeComponent.justNow();
                this.isValid = true;
            }
            else if (this.splitData[2].ToLower() == "now")
            {
                this.EndTime = TimeComponent.justNow();
                this.isValid = true;
            }
            else if (this.splitData[2].Contains(":"))
            {
                // Only the presence of a colon is checked here; TimeComponent parses the rest.
                this.EndTime = new TimeComponent(this.splitData[2]);
                this.isValid = true;
            }
            else
            {
                this.isValid = false;
            }
        }
    }
}
