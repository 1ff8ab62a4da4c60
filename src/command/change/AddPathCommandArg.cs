/*
 * Parses an add-path command: with exactly two tokens the path is to be picked through a dialog,
 * and with three or more the third token is taken as the path text.
 */
using System;

using com.rennebex.kybernetes.command;
using com.rennebex.kybernetes.command.template;

namespace com.rennebex.kybernetes.command.change
{
    /// <summary>
    /// パス追加コマンドの引数。
    /// </summary>
    class AddPathCommandArg : StandardCommandArg
    {
        /// <summary>
        /// ダイアログを表示するかどうか
        /// </summary>
        public bool useDialog
        {
            get;
            private set;
        }

        /// <summary>
        /// パスの文字列
        /// </summary>
        public String PathText
        {
            get;
            private set;
        }

        protected override void split()
        {
            // Fewer than two tokens is rejected before any index is read.
            if (this.splitData.Length < 2)
            {
                this.isValid = false;
            }
            else if (this.splitData.Length == 2)
            {
                // PathText is not assigned in this branch, so callers should check useDialog
                // before reading it.
                this.isValid = true;
                this.useDialog = true;
            }
            else
            {
                this.isValid = true;
                this.useDialog = false;
                // Tokens after the third are ignored here.
                this.PathText = this.splitData[2];
            }
        }
    }
}
