/*
 * Contract for command arguments: parse a raw argument string, then report success.
 */
using System;

namespace com.rennebex.kybernetes.command
{
    public interface CommandArg
    {
        void split(String arguments);
        Boolean getSplitResult();
    }
}
