using System;
namespace com.rennebex.kybernetes.command.change
{
    /// <summary>
    /// Parses a delete command into an inclusive ID range; a single bare ID sets both ends to the
    /// same value.
    /// </summary>
    class DeleteCommandArg : CommandArg
    {
        private bool isValid;

        public int  targetIDFrom { get; private set; }
        public int targetIDTo { get; private set; }
        

        public void split(string arguments)
        {
            string[] param = arguments.Split(new char[] { ' ' });

            int targetId;
            int targetIdFrom; 
            int targetIdTo; 
            string[] temp;

            // With no argument after the command word the parse fails, so nothing is deleted.
            if(param.Length < 2)
            {
                isValid = false;
                return;
            }
            else if(param.Length < 3)
            {
                if(int.TryParse(param[1] ,out  targetId))
                {
                    this.targetIDFrom = targetId;
                    this.targetIDTo = targetId;
                    isValid = true;
                    return;
                }
                else
                {
                    isValid = false;
                    return;
                }
            }
            
            // Named form "f:N t:N"; a token without a colon makes temp[1] throw, and any unknown
            // key is ignored without changing validity.
            for (int i = 1; i < param.Length; i++)
            {
                temp = param[i].Split(new char[] { ':' });
                // A missing "f:" or "t:" leaves that end at its default of 0, yet the parse is
                // still reported valid once either key parsed.
                if (temp[0].ToLower().Equals("f"))
                {
                    if(int.TryParse(temp[1],out targetIdFrom))
                    {
                        this.targetIDFrom = targetIdFrom;
                        this.isValid = true;
                    }
                    else
                    {
                        // The first unparsable number stops parsing and marks the whole argument
                        // invalid, even if an earlier key succeeded.
                        this.isValid = false;
                        return;
                    }
                    
                }
                else if (temp[0].ToLower().Equals("t"))
                {
                    if (int.TryParse(temp[1], out targetIdTo))
                    {
                        this.targetIDTo = targetIdTo;
                        this.isValid = true;
                    }
                    else
                    {
                        this.isValid = false;
                        return;
                    }

                }
            }

        }

        public bool getSplitResult()
        {
            return isValid;
        }
    }
}
