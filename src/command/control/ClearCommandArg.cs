/*
 * Needs no extra parsing, so split reads no tokens.
 */
using com.rennebex.kybernetes.command.template;

namespace com.rennebex.kybernetes.command.Control
{
    class ClearCommandArg : StandardCommandArg
    {
        protected override void split()
        {
        }
    }
}
