using System;
using System.Collections.Generic;

namespace com.rennebex.kybernetes.command.reference
{
    class SumCommandArg : CommandArg
    {
        private Boolean isValid;
        private List<int> targetList;

        #region accessor
        public List<int> targetData
        {
            get
            {
                return this.targetList;
            }
            private set
            {
                this.targetList = value;
            }
        }
        #endregion

        /// <summary>
        /// The first word is the command itself; every later word must be an integer. Splitting on
        /// single spaces means a double space produces an empty word, which marks the result
        /// invalid like any other word that is not a number.
        /// </summary>
        public void split(String arguments)
        {
            String[] temp = arguments.Split(' ');

            // With no IDs after the command, isValid is false and targetData is left unchanged.
            if (temp.Length < 2)
            {
                this.isValid = false;
                return;
            }

            this.isValid = true;
            targetData = new List<int>();
            for (int i = 1; i < temp.Length; i++)
            {
                int id;
                if (!int.TryParse(temp[i], out id))
                {
                    this.isValid = false;
                    return;
                }
                targetData.Add(id);
            }
            
        }

        // 正常に解析できたかどうか
        public Boolean getSplitResult()
        {
            return isValid;
        }

    }
}
