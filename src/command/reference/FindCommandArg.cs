using System;

using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.reference
{
    class FindCommandArg : CommandArg
    {
        private bool isValid;
        public string searchWord { get; private set; }

        /// <summary>
        /// Only the first word after the command is kept; later words are dropped. Fewer than two
        /// tokens makes the argument invalid.
        /// </summary>
        public void split(string arguments)
        {

            string[] splitData = arguments.Split(new char[] { ' ' });

            if (splitData.Length < 2)
            {
                this.isValid = false;
            }
            else
            {
                this.searchWord = splitData[1];
                this.isValid = true;
            }
        }

        public bool getSplitResult()
        {
            return this.isValid;
        }
    }
}
