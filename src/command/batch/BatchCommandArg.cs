using System;
namespace com.rennebex.kybernetes.command.batch
{
    /// <summary>
    /// A bare command runs "batch.kysh", "-s" asks for a file, and otherwise the second token is
    /// the path and the rest are its arguments.
    /// </summary>
    class BatchCommandArg : CommandArg 
    {
        public string BatchFilePath { get; private set; }
        public string[] BatchArguments { get; private set; }
        public bool needSelect { get; private set; }

        public void split(string arguments)
        {
            String[] param = arguments.Split(new Char[] {' '});
            if(param.Length == 1)
            {
                needSelect = false;
                BatchFilePath = "batch.kysh";
                BatchArguments = new String[] { };
            }
            else if(param[1] == "-s")
            {
                // In the "-s" branch BatchFilePath and BatchArguments stay null, so the caller
                // must choose the file before using them.
                needSelect = true;
            }
            else
            {
                // The arguments after the path are copied in order; a path alone gives an empty
                // array.
                BatchArguments = new String[param.Length - 2];
                needSelect = false;
                BatchFilePath = param[1];
                int j = 0;
                for (int i = 2; i < param.Length; i++)
                {
                    BatchArguments[j] = param[i];
                    j++;
                }
            }

        }

        public bool getSplitResult()
        {
            return true;
        }
    }
}
