/*
 * Handles exit by raising the form's ExitSwitch flag and replying with a short farewell. execute
 * always returns true, and both error hooks return null.
 */
using System;

using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command
{
    /// <summary>
    /// exit コマンド
    /// </summary>
    class ExitCommand : AbCommand
    {
        protected override bool execute()
        {
            form.ExitSwitch = true;
            return true;
        }

        protected override String turnMessage()
        {
            return @"bye.";
        }

        protected override String turnErrorMessage()
        {
            return null;
        }

        protected override String turnSplitErrorMessage()
        {
            return null;
        }
    }
}
