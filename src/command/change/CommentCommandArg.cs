/*
 * Parses the comment command text into one of three modes: showing comments, a meta comment, or a
 * comment attached to the task with a given sortID. The first token is the command word and is
 * never read.
 */
using System;

namespace com.rennebex.kybernetes.command.change
{
    /// <summary>
    /// コメントコマンドの引数
    /// </summary>
    class CommentCommandArg : CommandArg
    {
        /// <summary>
        /// モード
        /// </summary>
        public CommentMode mode
        {
            get;
            private set;
        }

        /// <summary>
        /// コメント対象のタスクのsortID
        /// </summary>
        public int sortID
        {
            get;
            private set;
        }

        /// <summary>
        /// コメントテキスト
        /// </summary>
        public string Comment
        {
            get;
            private set;
        }

        /// <summary>
        /// コマンドテキストを解析する。
        /// </summary>
        /// <param name="arguments"></param>
        public void split(string arguments)
        {
            // The text is split on each single space, so repeated spaces yield empty tokens that
            // count toward the length checks below.
            string[] splitter = arguments.Split(' ');

            // コメントコマンドのみの場合は、表示モードとする。
            if (splitter.Length < 2)
            {
                this.mode = CommentMode.show;
            }
            else if (splitter.Length == 2)
            {
                // With exactly one argument it becomes the meta comment as-is, even when it is
                // numeric, and without the trailing space added in the loops below.
                this.mode = CommentMode.metaComment;
                this.Comment = splitter[1];
            }
            else
            {
                int parseid = 0;
                if ( int.TryParse(splitter[1], out parseid) )    // 数値チェック。失敗したらメタコメント
                {
                    this.sortID = parseid;
                    this.mode = CommentMode.taskComment;
                    for (int i = 2; i < splitter.Length; i++)
                    {
                        // Comment starts as null and concatenation treats null as empty, so
                        // "comment 3 fix bug" gives sortID 3 and Comment "fix bug " with a
                        // trailing space.
                        this.Comment += (splitter[i] + " ");
                    }
                }
                else
                {
                    this.mode = CommentMode.metaComment;

                    for (int i = 1; i < splitter.Length; i++)
                    {
                        // Here the whole text after the command word is kept, so "comment hello
                        // world" gives "hello world ".
                        this.Comment += (splitter[i] + " ");
                    }
                }
            }
        }

        /// <summary>
        /// 読み込み結果を返す。
        /// </summary>
        /// <returns></returns>
        public bool getSplitResult()
        {
            // Every input maps to some mode, so success is reported unconditionally.
            return true;
        }
    }
}
