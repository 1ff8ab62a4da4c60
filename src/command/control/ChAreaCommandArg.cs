/*
 * Reads a new time area from the third token and stores it uppercased. Exactly two tokens is
 * invalid. The regex accepts any token that contains at least one ASCII letter anywhere, so "a1"
 * passes as "A1".
 */
using System.Text.RegularExpressions;
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.Control {
    class ChAreaCommandArg : StandardCommandArg {

        public string nextTimeArea { get; private set; }

        protected override void split() {
            if (splitData.Length == 2) {
                isValid = false;
                return;
            } else {
                var nextTimeAreaString = splitData[2];
                if (Regex.IsMatch(nextTimeAreaString, "[a-zA-Z]")) {
                    nextTimeArea = nextTimeAreaString.ToUpper();
                    isValid = true;
                } else {
                    isValid = false;
                }
            }
        }
    }
}
