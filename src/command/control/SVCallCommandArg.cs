/*
 * Reads the optional title for an interruption task from the second word. With no second word the
 * title is empty, and words after the second are dropped, so "svcall urgent fix" gives "urgent".
 * The split always succeeds.
 */
using com.rennebex.kybernetes.command.template;
using System;

namespace com.rennebex.kybernetes.command.Control
{
    class SVCallCommandArg : CommandArg
    {
        public string TaskTitle { get; private set; }

        public void split(string arguments)
        {
            //usage: svcall [taskname]
            //    if [taskname] = none , "割り込み作業" is register

            string[] splitData = arguments.Split(' ');
            if (splitData.Length < 2)
            {
                //引数がコマンド名のみの場合
                TaskTitle = string.Empty;
                return;
            }

            TaskTitle = splitData[1];

            return;
        }

        public bool getSplitResult()
        {
            return true;
        }
    }
}
