/*
 * Parses link arguments. The command word alone selects list mode, and two words are invalid.
 * Three or more words give a shortcut name followed by either "-" for removal or the command it
 * should stand for.
 */
using System;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    class LinkCommandArg : CommandArg
    {

        public string ShortcutStr { get; private set; }
        public string BaseCommandStr { get; private set; }
        public bool removeMode { get; private set; }
        public bool listMode { get; private set; }

        //--------------------------------------------------------------------------
        //--------------------------------------------------------------------------
        private bool isValid;
        public void split(string arguments)
        {
            string[] split = arguments.Split(' ');
            if(split.Length == 1)
            {
                //処理なしのリスト表示モード
                this.listMode = true;
                this.isValid = true;
            }
            else if (split.Length < 3)
            {
                this.isValid = false;
                return;
            }
            else
            {
                this.ShortcutStr = split[1];
                // Only the exact text "-" selects removal.
                if (split[2] == "-")
                {
                    this.removeMode = true;
                    this.listMode = false;
                }
                else
                {
                    // Only the third word is kept: for "x ls list all" the shortcut is ls, the
                    // base command is list, and all is dropped.
                    this.BaseCommandStr = split[2];
                    this.removeMode = false;
                    this.listMode = false;
                }
                
                this.isValid = true;
            }
        }

        //--------------------------------------------------------------------------
        //--------------------------------------------------------------------------
        public bool getSplitResult()
        {
            return this.isValid;
        }
    }
}
