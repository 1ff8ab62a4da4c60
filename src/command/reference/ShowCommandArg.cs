/*
 * split is empty, so this argument relies only on StandardCommandArg's own parsing.
 */
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.reference {
    class ShowCommandArg : StandardCommandArg {

        protected override void split() {
        }
    }
}
