/*
 * Parses the echo setting. "on" or "true" and "off" or "false", in any case, set Echo_setting and
 * DoIt; any other word or no argument leaves DoIt false.
 */
using System;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    class EchoCommandArg : CommandArg
    {
        public bool Echo_setting { get; private set; }
        public bool DoIt { get; private set; }
        public void split(string arguments)
        {
            string[] param = arguments.Split(' ');
            if (param.Length < 2)
            {
                this.DoIt = false;
                return;
            }

            switch (param[1].ToLower())
            {
                case "on":
                case "true":
                    this.Echo_setting = true;
                    this.DoIt = true;
                    break;

                case "off":
                case "false":
                    this.Echo_setting = false;
                    this.DoIt = true;
                    break;

                default:
                    this.DoIt = false;
                    break;
            }
        }

        /// <summary>
        /// Always true: malformed input is signalled through DoIt instead, and Echo_setting has no
        /// meaning while DoIt is false.
        /// </summary>
        public bool getSplitResult()
        {
            return true;
        }
    }
}
