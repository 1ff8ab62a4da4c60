/*
 * Takes the second space-separated token as the task title, so a title with spaces keeps only its
 * first word. With no such token the title is empty, and getSplitResult always returns true.
 */
using System;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.Control {
    class SVCallCommandArg : CommandArg {

        public string TaskTitle { get; private set; }

        public void split(string arguments) {
            string[] Spritedstr = arguments.Split(' ');
            if (Spritedstr.Length > 1) {
                TaskTitle = Spritedstr[1];
            } else {
                TaskTitle = string.Empty;
            }
        }

        public bool getSplitResult() {
            return true;
        }
    }
}
