/*
 * Parses the optional end time in the third token. An absent token or "now" in any case gives the
 * current time, and a value containing a colon is passed to TimeComponent. Anything else marks the
 * argument invalid.
 */
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command {
    internal class EndCommandArg : StandardCommandArg {

        public TimeComponent EndTime { get; private set; }

        protected override void split() {
            if (splitData.Length < 3) {
                EndTime = TimeComponent.justNow();
                isValid = true;
                return;
            }
            if (splitData[2].ToLower() == "now") {
                EndTime = TimeComponent.justNow();
                isValid = true;
                return;
            }
            if (splitData[2].Contains(":")) {
                EndTime = new TimeComponent(splitData[2]);
                isValid = true;
                return;
            }
            isValid = false;
        }
    }
}
