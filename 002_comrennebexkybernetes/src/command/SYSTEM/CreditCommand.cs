/*
 * Opens the credit dialog through the form and always returns true. Its success text is an empty
 * string, while the error hooks fall back to the shared defaults.
 */
using System;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    /// <summary>
    /// クレジットを表示する
    /// </summary>
    class CreditCommand : AbCommand
    {
        protected override bool execute()
        {
            form.invokeCreditDialog();
            return true;
        }

        protected override String turnMessage()
        {
            return @"";
        }

        protected override String turnErrorMessage()
        {
            return DefaultErrorMessage;
        }

        protected override String turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }
    }
}
