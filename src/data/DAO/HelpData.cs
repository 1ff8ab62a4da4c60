using System;

namespace com.rennebex.kybernetes.data.DAO
{
    public class HelpData
    {
        public HelpData(String _cmdStr, String _cmdSummary)
        {
            this.cmdStr = _cmdStr;
            this.cmdSummary = _cmdSummary;
        }

        /// <summary>
        /// With the two-argument constructor, cmdDetail stays null.
        /// </summary>
        public HelpData(String _cmdStr, String _cmdSummary, String _cmdDetail): this(_cmdStr,_cmdSummary)
        {
            this.cmdDetail = _cmdDetail;
        }

        public String cmdStr
        {
            get;
            set;
        }

        public String cmdSummary
        {
            get;
            set;
        }

        public String cmdDetail
        {
            get;
            set;
        }
    }
}
