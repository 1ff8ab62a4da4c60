/*
 * Parses the help command. The text is split on single spaces. No second word means plain help,
 * all in any case means help for everything, and any other second word is kept lower-cased as the
 * command to explain. Parsing never fails, so getSplitResult always returns true.
 */
using System;

namespace com.rennebex.kybernetes.command
{
    /*
     *  help [<command>] / help all
     * command - help [ACTION]* (*command)はコマンドのイニシャル
     */ 
    class HelpCommandArg : CommandArg
    {


        //コマンドの種類

        public HelpCommandType SubCommandType { get; private set; }

        public string HelpCommandStr { get; private set; }


        public void split(string arguments)
        {
            string[] tmp = arguments.Split(' ');
            if (tmp.Length == 1)
            {
                this.SubCommandType = HelpCommandType.None;
                return;
            }

            if (tmp[1].ToLower() == "all")
            {
                this.SubCommandType = HelpCommandType.ALL;
                
                return;
            }
            // For example, help ADD stores add; HelpCommandStr is left unset in the other two
            // cases.
            this.SubCommandType = HelpCommandType.One;
            this.HelpCommandStr = tmp[1].ToLower();
          

        }

        
        public Boolean getSplitResult()
        {
            return true;
        }
    }

    enum HelpCommandType{
        ALL,One,None
    }
}
