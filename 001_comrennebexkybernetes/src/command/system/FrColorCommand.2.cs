/*
 * Changes the panel foreground colour through the form. When setPnlForeground returns false, the
 * command fails with a message saying the operation was cancelled.
 */
namespace com.rennebex.kybernetes.command.SYSTEM
{
    class FrColorCommand : AbCommand
    {
        protected override bool execute()
        {
            return form.setPnlForeground();
        }

        protected override string turnMessage()
        {
            return "前景色を変更しました。";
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
