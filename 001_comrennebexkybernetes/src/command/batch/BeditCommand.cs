using System;

using System.Windows.Forms;

namespace com.rennebex.kybernetes.command.batch
{
    class BeditCommand : AbCommand
    {
        protected override Boolean execute()
        {
            // The file name is quoted so Notepad gets it as one argument. It is relative, so it
            // resolves against the working directory. Process.Start does not wait for the editor
            // to close.
            System.Diagnostics.Process.Start("notepad.exe", "\"batch.kysh\"");

            return true;
        }

        protected override String turnMessage()
        {
            // 出力されることは無い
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
