/*
 * Parses the second space-separated token of the argument string either as a date or as a sort ID,
 * and records whether that worked so getSplitResult can report it afterwards.
 */
using System;
using System.Linq;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.Control
{
    class ClearCommentCommandArg : CommandArg {

        private bool splitResult;

        public int SortID { get; private set; }
        public DateComponent delDate { get; private set; }

        public void split(string arguments)
        {
            string[] tmp = arguments.Split(' ');

            if (tmp.Length < 2) //引数なし
            {
                splitResult = false;
                return;
            }

            if (tmp[1].Contains(":")) //日付指定
            {
                // Only the text after the first colon is used as the date, so a token such as
                // "d:text" passes "text" to DateComponent.
                string[] tmpD = tmp[1].Split(':');
                delDate = new DateComponent(tmpD[1]);

                splitResult = true;
                return;
            }

            int tmpSortID;
            if (Int32.TryParse(tmp[1], out tmpSortID))
            {
                this.SortID = tmpSortID;
                splitResult = true;
                return;
            }

            splitResult = false;
        }

        public bool getSplitResult()
        {
            return splitResult;
        }

    }
}
