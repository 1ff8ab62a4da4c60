/*
 * Clears the form's text and returns true unconditionally. Every message method returns an empty
 * string, so the command supplies no status text of its own.
 */
namespace com.rennebex.kybernetes.command.SYSTEM
{
    class ClsCommand : AbCommand
    {
        protected override bool execute()
        {
            form.clearText();
            return true;
        }

        //-----------------------------------------------------------------
        protected override string turnMessage()
        {
            return string.Empty;
        }

        //-----------------------------------------------------------------
        protected override string turnErrorMessage()
        {
            return string.Empty;
        }

        //-----------------------------------------------------------------
        protected override string turnSplitErrorMessage()
        {
            return string.Empty;
        }
    }
}
