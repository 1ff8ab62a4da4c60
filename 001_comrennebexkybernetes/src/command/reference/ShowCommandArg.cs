namespace com.rennebex.kybernetes.command.reference
{
    class ShowCommandArg : StandardCommandArg
    {
        /// <summary>
        /// The show command takes no arguments, so there is nothing to parse.
        /// </summary>
        protected override void split()
        {
            // なにもしない
        }
    }
}
