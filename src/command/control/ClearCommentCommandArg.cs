/*
 * Parses which comments a clear-comment command removes: those of one task, chosen by sort number,
 * or those of one day, chosen by date. The second word decides the mode, and only the matching
 * property, SortID or delDate, is set. getSplitResult returns splitResult, which is true only when
 * one of the modes parsed.
 */
using System;
using System.Linq;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.Control
{
    class ClearCommentCommandArg : CommandArg
    {
        public int SortID { get; private set; }

        public DateComponent delDate { get; private set; }

        public void split(string arguments)
        {
            //ON TASK MODE
            //    (コマンド名) [id]
            //IN DAY MODE
            //    (コマンド名) date:[日付]
            //いずれか（日付モードを先に判定する）

            string[] splitData = arguments.Split(' ');
            if (splitData.Length < 2)//引数が無い場合
            {
                splitResult = false;
                return;
            }
            // Any word holding a colon means date mode, whatever comes before the colon. The text
            // between the first colon and any next colon goes to DateComponent.
            if (splitData[1].Contains(":"))//日付モードであると判定
            {
                string[] splitWork = splitData[1].Split(':');
                delDate = new DateComponent(splitWork[1]);
                splitResult = true;
                return;
            }
            else
            {
                int result;
                // A word with no colon must be an integer, so "5" sets SortID to 5 and "abc"
                // fails.
                if (int.TryParse(splitData[1], out result))
                {
                    SortID = result;
                    splitResult = true;
                    return;
                }
            }
            splitResult = false;
        }

        private bool splitResult = false;

        public bool getSplitResult()
        {
            return splitResult;
        }
    }
}
