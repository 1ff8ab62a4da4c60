/*
 * Parses an optional delay target from the third token into either a date or a day count.
 */
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.Control {
    class DelayCommandArg : StandardCommandArg {
        public DateComponent nextDate { get; private set; }
        public int DateToSkip { get; private set; }

        protected override void split() {
            if (splitData.Length == 3) {
                // Slashes are removed and the rest goes to DateComponent. A slash-free token
                // shorter than four characters is a day count via Convert.ToInt32, which throws on
                // non-numeric text, and a longer one is a date string. Two tokens mean no target,
                // marked by a null nextDate and int.MinValue.
                if (splitData[2].Contains("/")) {
                    nextDate = new DateComponent(splitData[2].Replace("/", ""));
                } else {
                    if (splitData[2].Length < 4) {
                        DateToSkip = System.Convert.ToInt32(splitData[2]);
                    } else {
                        nextDate = new DateComponent(splitData[2]);
                    }
                }
                isValid = true;
            } else if (splitData.Length == 2) {
                nextDate = null;
                DateToSkip = int.MinValue;
                isValid = true;
            } else {
                isValid = false;
            }

        }
    }
}
