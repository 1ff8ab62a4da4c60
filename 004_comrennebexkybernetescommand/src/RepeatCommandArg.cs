/*
 * Parses the third token, in any case, as the repeat switch: "on", "true" or "1" turn it on,
 * "off", "false" or "0" turn it off. Fewer than three tokens or any other word makes the arguments
 * invalid; "ON" is accepted, "yes" is not.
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
            if (splitData.Length < 3)
            {
                isValid = false;
                return;
            }

            switch (splitData[2].ToLower())
            {
                case "on":
                case "true":
                case "1":
                    isRepeat = true;
                    isValid = true;
                    break;
                case "off":
                case "false":
                case "0":
                    isRepeat = false;
                    isValid = true;
                    break;
                default:
                    isValid = false;
                    break;
            }
        }

    }
}
