/*
 * split is empty, so only StandardCommandArg's own parsing applies to this argument.
 */
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.Control {
    class ClearTagCommandArg : StandardCommandArg {
        protected override void split() {
        }
    }
}
