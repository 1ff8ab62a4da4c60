/*
 * Parses the batch command into a script path and the arguments after it. A bare batch sets
 * needSelect so the path can be chosen later, and getSplitResult always returns true.
 */
using System;

namespace com.rennebex.kybernetes.command.batch
{
    /// <summary>
    /// batchコマンド引数設定クラス
    /// </summary>
    class BatchCommandArg : CommandArg
    {
        public String BatchFilePath { get; private set; }

        public String[] BatchArguments { get; private set; }

        public Boolean needSelect { get; private set; }

        public void split(String arguments)
        {
            String[] tempArgs = arguments.Split(' ');

            if (tempArgs.Length == 1)
            {
                needSelect = true;
                return;
            }

            // Everything from the third token onward becomes an argument. For example, "batch
            // run.kysh a b" gives BatchFilePath "run.kysh" and BatchArguments {a, b}.
            BatchArguments = new String[tempArgs.Length - 2];

            needSelect = false;
            BatchFilePath = tempArgs[1];

            int cnt = 0;
            for(int i=2; i < tempArgs.Length; i++)
            {
                BatchArguments[cnt] = tempArgs[i];
                cnt++;
            }
        }

        public Boolean getSplitResult()
        {
            return true;
        }
    }
}
