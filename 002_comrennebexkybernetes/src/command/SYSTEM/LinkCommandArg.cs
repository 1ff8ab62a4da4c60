/*
 * Parses the link command into one of three modes and records in isValid, which getSplitResult
 * returns, whether the input had a usable shape. No argument means list mode. Otherwise the second
 * token names a shortcut, and the third is either its target or a single dash meaning remove.
 */
using System;

using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    /// <summary>
    /// カスタムコマンドの引数初期化
    /// </summary>
    class LinkCommandArg : CommandArg
    {
        private Boolean isValid = false;

        /// <summary>
        /// リンクを貼り付ける対象文字列
        /// </summary>
        public String ShortcutStr { get; private set; }

        /// <summary>
        /// リンク先文字列
        /// </summary>
        public String BaseCommandStr { get; private set; }

        /// <summary>
        /// リンク削除モードであればtrue
        /// </summary>
        public Boolean removeMode { get; private set; }

        /// <summary>
        /// リンク一覧モードであればtrue
        /// </summary>
        public Boolean listMode
        {
            get;
            private set;
        }

        public void split (String arguments)
        {
            String[] args = arguments.Split(' ');

            if (args.Length == 1)
            {
                this.listMode = true;
                this.isValid = true;
                return;
            }

            // Exactly two tokens, such as "link foo", is rejected because the target or dash is
            // missing. Tokens past the third are ignored.
            if (args.Length < 3)
            {
                this.isValid = false;
                return;
            }

            this.ShortcutStr = args [1];

            // For example, "link foo -" sets removeMode with ShortcutStr "foo", while "link foo
            // help" stores "help" as BaseCommandStr.
            if (args [2] == "-") 
            {
                this.removeMode = true;
                this.listMode = false;
            }
            else
            {
                this.BaseCommandStr = args [2];
                this.removeMode = false;
                this.listMode = false;
            }

            this.isValid = true;
        }

        public Boolean getSplitResult()
        {
            return this.isValid;
        }
    }
}
