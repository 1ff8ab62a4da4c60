/*
 * Delegates the background colour change to form.setPnlBackground and returns its result
 * unchanged. The error text treats a false result as a cancelled operation.
 */
using System;
using System.Windows.Forms;

using com.rennebex.kybernetes.control;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    /// <summary>
    /// bgcolor command
    /// </summary>
    class BGColorCommand : AbCommand
    {
        protected override bool execute()
        {
            return form.setPnlBackground();
        }

        protected override String turnMessage()
        {
            return "背景色を変更しました。";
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
