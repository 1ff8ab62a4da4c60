/*
 * Requests shutdown by setting the form's ExitSwitch and returns true with the text "bye."; both
 * error texts are null, and execute has no failing return.
 */
namespace com.rennebex.kybernetes.command
{
    class ExitCommand : AbCommand
    {
        protected override bool execute()
        {
            form.ExitSwitch = true;
            return true;
        }

        //-----------------------------------------------------------------
        protected override string turnMessage()
        {
            return "bye.";
        }

        //-----------------------------------------------------------------
        protected override string turnErrorMessage()
        {
            return null;
        }

        //-----------------------------------------------------------------
        protected override string turnSplitErrorMessage()
        {
            return null;
        }
    }
}
