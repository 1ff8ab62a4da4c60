/*
 * Splits a space-separated argument string into a comment mode, an optional task number and
 * comment text.
 */
using System;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.Control {
    class CommentCommandArg : CommandArg {

        public CommentMode mode { get; private set; }
        public int sortID { get; private set; }
        public string Comment { get; private set; }

        /// <summary>
        /// Token 0 is skipped. One token gives show mode, and two give a meta comment of the second
        /// token. With three or more, a numeric second token becomes sortID and the rest form a
        /// task comment; otherwise everything after the first token is a meta comment. Example: "x
        /// 5 fix bug" yields sortID 5 and Comment "fix bug " with a trailing space.
        /// </summary>
        public void split(string arguments) {
            string[] s = arguments.Split(' ');
            if (s.Length < 2) {
                this.mode = CommentMode.show;
                return;
            } else if (s.Length == 2) {
                this.mode = CommentMode.metaComment;
                this.Comment = s[1];
                return;
            } else {
                int workNo;
                if (Int32.TryParse(s[1], out workNo)) {
                    this.sortID = workNo;
                    this.mode = CommentMode.taskComment;
                    for (int i = 2; i < s.Length; i++) {
                        this.Comment += s[i] + " ";
                    }

                    return;
                } else {
                    this.mode = CommentMode.metaComment;
                    for (int i = 1; i < s.Length; i++) {
                        this.Comment += s[i] + " ";
                    }

                    return;
                }
            }
        }

        public bool getSplitResult() {
            return true;
        }
    }
}
