/*
 * Opens batch.kysh in Notepad through Process.Start and returns true without waiting. The file
 * name is quoted and relative, so where it is found depends on the working directory.
 */
using System;
using System.Diagnostics;

using com.rennebex.kybernetes.control;

namespace com.rennebex.kybernetes.command.batch
{
    /// <summary>
    /// batch startup script opener
    /// </summary>
    class beditCommand : AbCommand
    {
        protected override bool execute()
        {
            Process.Start("notepad.exe", "\"batch.kysh\"");
            return true;
        }

        protected override String turnMessage()
        {
            return DefaultNormalMessage;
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
