/*
 * Parses the optional start time. Exactly two tokens select auto mode, and a third token of "now"
 * or one containing a colon sets StartTime. Any other third token sets isValid to false.
 */
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command {
    class StartCommandArg : StandardCommandArg {

        public TimeComponent StartTime { get; private set; }
        public bool AutoMode { get; private set; }

        protected override void split() {
            if (splitData.Length == 2) {
                AutoMode = true;
                return;
            }
            if (splitData[2].ToLower() == "now") {
                StartTime = TimeComponent.justNow();
                AutoMode = false;
                return;
            }
            if (splitData[2].Contains(":")) {
                StartTime = new TimeComponent(splitData[2]);
                AutoMode = false;
                return;
            }
            isValid = false;
        }
    }
}
