using System;
using com.rennebex.kybernetes.command.template;

using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.change
{
    class AddTagCommandArg: StandardCommandArg
    {
        public Boolean useDialog { get; private set; }
        public String tagName { get; private set; }
        /// <summary>
        /// One token is invalid. Two tokens mean the tag is asked for in a dialog and tagName stays
        /// null. Otherwise the third token is the tag name and later tokens are ignored.
        /// </summary>
        protected override void split()
        {

            if (this.splitData.Length < 2)
            {
                isValid = false;
            }
            else if (this.splitData.Length == 2)
            {
                isValid = true;
                useDialog = true;
            }
            else
            {
                isValid = true;
                useDialog = false;
                tagName = this.splitData[2];
            }
        }
    }
}
