/*
 * Parses the text after help into a HelpCommandType and, for a single command, the name to look
 * up. getSplitResult always returns true, so every input is accepted.
 */
using System;

namespace com.rennebex.kybernetes.command
{
    /// <summary>
    /// help コマンドの argument
    /// </summary>
    class HelpCommandArg : CommandArg
    {
        /// <summary>
        /// help の種類
        /// </summary>
        public HelpCommandType SubCommandType { get; private set; }
        /// <summary>
        /// help 文字列
        /// </summary>
        public String HelpCommandStr { get; private set; }

        //本メソッドはオーバーライドクラスを想定する為
        //戻り値不要
        public void split(string arguments)
        {
            // The text is split on single spaces. For example, "help" gives one token and None,
            // "help ALL" gives ALL, and "help Date" gives One with HelpCommandStr set to "date".
            // Tokens past the second are ignored.
            string[] arg = arguments.Split(' ');

            //引数が1つだけならジェネラルヘルプ
            if (arg.Length == 1)
            {
                this.SubCommandType = HelpCommandType.None;
                return;
            }
            //"all"ならall
            else if (arg[1].ToLower() == "all")
            {
                this.SubCommandType = HelpCommandType.ALL;
                return;
            }else{
                this.SubCommandType = HelpCommandType.One;
                HelpCommandStr = arg[1].ToLower();
                return;
            }
        }

        public bool getSplitResult()
        {
            return true;
        }
    }
}
