/*
 * Parses a comment command into one of three modes. With no word after the command name, comments
 * are shown. With one word, or with several words whose first is not an integer, the words form a
 * comment not tied to a task. With an integer followed by more words, the integer picks the task
 * and the rest is its comment. getSplitResult always reports success.
 */
using com.rennebex.kybernetes.command.template;
using System;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.Control
{
    class CommentCommandArg : CommandArg
    {
        public CommentMode mode { get; private set; }

        public int sortID { get; private set; }

        public string Comment { get; private set; }

        public void split(string arguments)
        {
            //表示モード
            //    comment
            //終了メモ（本日共通）
            //    comment (本文）
            //終了メモ
            //    comment [id] (本文）

            string[] splitData = arguments.Split(' ');

            if (splitData.Length < 2)
            {
                //FIRSTパターン
                this.mode = CommentMode.show;
                return;
            }

            if (splitData.Length == 2)
            {
                // "comment 4" falls here, so a lone number is stored as comment text "4", not as a
                // task id.
                this.mode = CommentMode.metaComment;
                this.Comment = splitData[1];
                return;
            }

            else //must be 3 or more
            {
                int id;
                if (int.TryParse(splitData[1], out id))
                {
                    this.sortID = id;
                    this.mode = CommentMode.taskComment;
                    // Words are rejoined with a space after each, so "comment 4 done now" gives
                    // sortID 4 and Comment "done now " with a trailing space. Comment starts null,
                    // which string concatenation treats as empty.
                    for (int i = 2; i < splitData.Length; i++)
                    {
                        this.Comment = this.Comment + splitData[i] + " ";
                    }

                }
                else
                {
                    this.mode = CommentMode.metaComment;
                    for (int i = 1; i < splitData.Length; i++)
                    {
                        this.Comment = this.Comment + splitData[i] + " ";
                    }
                }

            }
        }

        public bool getSplitResult()
        {
            return true;
        }
    }
}
