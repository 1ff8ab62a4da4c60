/*
 * Clears the form's text area. Every message method returns an empty string, so nothing is printed
 * afterwards, not even on error.
 */
using System;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.command.system
{
    class ClsCommand : AbCommand
    {
        protected override bool execute()
        {
            form.clearText();
            return true;
        }

        protected override string turnMessage()
        {
            return String.Empty;
        }

        protected override string turnErrorMessage()
        {
            return String.Empty;
        }

        protected override string turnSplitErrorMessage()
        {
            return String.Empty;
        }
    }
}
