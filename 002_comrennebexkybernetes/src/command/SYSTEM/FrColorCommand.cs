/*
 * Delegates the foreground colour change to form.setPnlForeground and returns its result
 * unchanged. The error text treats a false result as a cancelled operation.
 */
using System;
using System.Windows.Forms;

using com.rennebex.kybernetes.control;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    /// <summary>
    /// frcolor command
    /// </summary>
    class FrColorCommand : AbCommand
    {
        protected override bool execute()
        {
            return form.setPnlForeground();
        }

        protected override String turnMessage()
        {
            return "前景色を変更しました。";
        }

        protected override String turnErrorMessage()
        {
            return "操作がキャンセルされました。";
        }

        protected override String turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }
    }
}
