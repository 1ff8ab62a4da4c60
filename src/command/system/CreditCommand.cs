/*
 * Opens the form's credit dialog and always returns true. The success message is empty, and the
 * error texts fall back to the base class defaults.
 */
namespace com.rennebex.kybernetes.command.system
{
    class CreditCommand : AbCommand
    {
        protected override bool execute()
        {
            this.form.invokeCreditDialog();
            return true;
        }

        protected override string turnMessage()
        {
            //No message needed.
            return string.Empty;
        }

        protected override string turnErrorMessage()
        {
            return DefaultErrorMessage;
        }

        protected override string turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }
    }
}
