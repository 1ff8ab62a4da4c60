/*
 * Clears the form's text area through form.clearText. execute always returns true, and every
 * message hook returns an empty string, including the two error hooks.
 */
using System;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    /// <summary>
    /// cls command
    /// </summary>
    class ClsCommand : AbCommand
    {
        protected override bool execute()
        {
            form.clearText();
            return true;
        }

        protected override String turnMessage()
        {
            return String.Empty;
        }

        protected override String turnErrorMessage()
        {
            return String.Empty;
        }

        protected override String turnSplitErrorMessage()
        {
            return String.Empty;
        }
    }
}
