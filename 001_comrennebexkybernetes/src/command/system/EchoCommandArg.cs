using com.rennebex.kybernetes.control;

namespace com.rennebex.kybernetes.command.system {
    class EchoCommandArg : CommandArg {
        public bool Echo_setting { get; private set; }
        public bool DoIt { get; private set; }
        public string echoMessage { get; private set; }

        /// <summary>
        /// data[0] is the command word. On, true, off and false in any case change the setting.
        /// Anything else is echoed with DoIt false, with words joined by single spaces plus a
        /// trailing one. Repeated spaces produce empty words.
        /// </summary>
        public void split(string arguments) {
            string[] data = arguments.Split(' ');
            // Fewer than two words leaves nothing to do.
            if (data.Length < 2) {
                this.DoIt = false;
                return;
            }
            switch (data[1].ToLower()) {
                case "on":
                case "true":
                    this.Echo_setting = true;
                    this.DoIt = true;
                    break;
                case "off":
                case "false":
                    this.Echo_setting = false;
                    this.DoIt = true;
                    break;
                default :
                    this.DoIt = false;
                    for (int i = 1; i < data.Length; i++) {
                        this.echoMessage = this.echoMessage + data[i] + " ";
                    }
                    break;
            }
        }

        /// <summary>
        /// Always true; split never reports a failure.
        /// </summary>
        public bool getSplitResult() {
            return true;
        }
    }
}
