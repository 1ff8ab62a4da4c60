namespace com.rennebex.kybernetes.command.reference
{
    class ListAllCommandArg : ListCommandArg
    {
        /// <summary>
        /// Forces the all-tasks branch, which takes priority over every other filter.
        /// </summary>
        public override bool SearchAll { get { return true; } }
    }
}
