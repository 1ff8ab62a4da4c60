/*
 * Argument classes for the clear-tag and clear commands. Their split returns at once, so they rely
 * only on inherited parsing and members.
 */
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.Control
{
    class ClearTagCommandArg : StandardCommandArg
    {
        protected override void split()
        {
            return;
        }
    }

    class ClearCommandArg : StandardCommandArg
    {
        protected override void split()
        {
            return;
        }
    }
}
