using System;
using System.Linq;

using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.change
{
    class ClearCommentCommandArg : CommandArg
    {

        public Int32 SortID
        {
            get;
            private set;
        }
        public DateComponent delDate
        {
            get;
            private set;
        }

        /// <summary>
        /// splitData[0] is the command word and only splitData[1] is read. A token with ":" is
        /// taken as a date from the text after the first colon. Otherwise it must parse as an
        /// integer sort ID. Without a second word, or with a date DateComponent rejects, the
        /// split fails.
        /// </summary>
        public void split(string arguments)
        {
            string[] splitData = arguments.Split(new char[] { ' ' });

            if (splitData.Length < 2)
            {
                this.splitResult = false;
            }
            else if (splitData[1].Contains(":"))
            {
                string[] delDateData = splitData[1].Split(new char[] { ':' } );
                try
                {
                    this.delDate = new DateComponent(delDateData[1]);
                    this.splitResult = true;
                }
                catch (Exception)
                {
                    this.splitResult = false;
                }
            }
            else
            {

                int tmpInt;
                if (int.TryParse(splitData[1], out tmpInt))
                {
                    this.SortID = tmpInt;
                    this.splitResult = true;
                }
                else
                {
                    this.splitResult = false;
                }
            }
        }

        /// <summary>
        /// Stays false until split runs and succeeds, so callers must call split first.
        /// </summary>
        private bool splitResult = false;
        public bool getSplitResult()
        {
            return this.splitResult;
        }

    }
}
