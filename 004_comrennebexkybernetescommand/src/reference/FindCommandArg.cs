/*
 * Takes the second space-separated token as the search word; later tokens are ignored, so "find
 * foo bar" searches "foo", and a missing token makes getSplitResult false.
 */
using System;

using com.rennebex.kybernetes.command;

namespace com.rennebex.kybernetes.command.reference
{
    class FindCommandArg : CommandArg
    {
        bool isValid;

        public string searchWord { get; private set; }

        public void split(string arguments)
        {
            string[] tmp = arguments.Split(' ');

            if (tmp.Length < 2)
            {
                isValid = false;

                return;
            }

            searchWord = tmp[1];
            isValid = true;
        }

        public bool getSplitResult()
        {
            return isValid;
        }

    }
}
