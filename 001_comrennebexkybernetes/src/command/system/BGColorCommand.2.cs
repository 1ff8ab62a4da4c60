/*
 * Changes the panel background through the form; a false result from setPnlBackground is reported
 * as a cancelled operation rather than with the default error text.
 */
using System.Windows.Forms;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    class BGColorCommand : AbCommand
    {
        protected override bool execute()
        {
            return form.setPnlBackground();
        }

        protected override string turnMessage()
        {
            return "背景色を変更しました。";
        }

        protected override string turnErrorMessage()
        {
            return "操作がキャンセルされました。";
        }

        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }
    }
}
