/*
 * Parses the tokens for AddTagCommand: fewer than two is invalid, exactly two selects dialog mode,
 * and three or more take the third token as the tag name, ignoring any later tokens.
 */
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.Control {
    class AddTagCommandArg : StandardCommandArg {

        public bool useDialog { get; private set; }
        public string tagName { get; private set; }

        protected override void split() {
            if (splitData.Length < 2) {
                isValid = false;
                return;
            } else if (splitData.Length == 2) {
                isValid = true;
                useDialog = true;
                return;
            } else {
                isValid = true;
                useDialog = false;
                tagName = splitData[2];
            }
        }
    }
}
