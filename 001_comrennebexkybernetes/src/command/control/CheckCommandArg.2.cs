/*
 * Reads the report time for a check command from the third element of splitData. With no third
 * element AutoMode is set and reportTime stays unset. "now", in any case, takes the current time,
 * and a word holding a colon is handed to TimeComponent. Any other word fails the split.
 */
using System;
using System.Linq;
using com.rennebex.kybernetes.data.accessor;
using System.Windows.Forms;
using com.rennebex.kybernetes.data.connection;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data;

using command = com.rennebex.kybernetes.command.template;

namespace com.rennebex.kybernetes.command.Control
{
    class CheckCommandArg : command.StandardCommandArg
    {
        public TimeComponent reportTime { get; private set; }

        public bool AutoMode { get; private set; }

        protected override void split()
        {
            if (this.splitData.Length == 2)//引数が２つしかない場合
            {
                this.AutoMode = true;
                return;
            }

            if (this.splitData[2].ToLower() == "now")
            {
                this.reportTime = TimeComponent.justNow();
                this.AutoMode = false;
                return;
            }

            // Only the presence of a colon is checked here; the TimeComponent constructor parses
            // the word itself, for example "9:30".
            if (this.splitData[2].Contains(":"))//引数中にコロンが存在する場合
            {
                this.reportTime = new TimeComponent(splitData[2]);
                this.AutoMode = false;
                return;
            }
            //これより上のifで当てはまらない場合
            this.isValid = false;
        }
    }
}
