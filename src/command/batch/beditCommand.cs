/*
 * Opens batch.kysh in Notepad for editing, passing the name as a quoted relative path. The command
 * returns true without waiting for the editor.
 */
namespace com.rennebex.kybernetes.command.batch
{
    class beditCommand : AbCommand
    {
        protected override bool execute()
        {
            System.Diagnostics.Process.Start("notepad.exe","\"batch.kysh\"");

            return true;
        }

        protected override string turnMessage()
        {
            return this.DefaultNormalMessage;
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
