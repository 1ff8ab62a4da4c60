/*
 * Opens the credit dialog through the form and always reports success. The success message is
 * empty and no argument is read.
 */
using System.Windows.Forms;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    class CreditCommand : AbCommand
    {
        protected override bool execute()
        {
            form.invokeCreditDialog();
            return true;
        }

        protected override string turnMessage()
        {
            return string.Empty;
        }

        protected override string turnErrorMessage()
        {
            return this.DefaultErrorMessage;
        }

        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }
    }
}
