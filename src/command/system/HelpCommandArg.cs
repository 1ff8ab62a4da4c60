/*
 * Parses help arguments by splitting on spaces. The command word alone means no sub-command, a
 * second word of all in any case means every command, and any other second word is kept
 * lower-cased as the single topic.
 */
namespace com.rennebex.kybernetes.command.system
{
    using System;

    class HelpCommandArg : CommandArg
    {
        public HelpCommandType SubCommandType { get; private set; }
        public string HelpCommandStr { get; private set; }
        public void split(string arguments) {
            string[] args = arguments.Split(' ');
            if(args.Length == 1) {
                this.SubCommandType = HelpCommandType.None;
            }
            else if(args[1].ToLower() == "all") {
                this.SubCommandType = HelpCommandType.ALL;
            }
            else {
                this.SubCommandType = HelpCommandType.One;
                this.HelpCommandStr = args[1].ToLower();
            }
        }
        public bool getSplitResult() {
            return true;
        }
    }
}
