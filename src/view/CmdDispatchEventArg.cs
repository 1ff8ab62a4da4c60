using System;

namespace com.rennebex.kybernetes.view
{
    /// <summary>
    /// Both properties stay null until set by whoever raises or handles the event.
    /// </summary>
    public class CmdDispatchEventArg: EventArgs
    {
        /// <summary>
        /// 処理中のコマンド文字列。
        /// </summary>
        public String Command { get; set; }
        /// <summary>
        /// 実行結果
        /// </summary>
        public String Result { get; set; }
    }
}
