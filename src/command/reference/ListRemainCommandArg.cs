namespace com.rennebex.kybernetes.command.reference
{
    class ListRemainCommandArg : ListCommandArg
    {
        /// <summary>
        /// Forces the remaining-tasks branch in ListCommand regardless of what was typed.
        /// </summary>
        public override bool SearchRemain { get { return true; } }
    }
}
