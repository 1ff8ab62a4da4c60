using System;
using com.rennebex.kybernetes.command.template;

namespace com.rennebex.kybernetes.command.change
{
    class AddProjectCommandArg : StandardCommandArg
    {
        public Boolean useDialog { get; private set; }
        public String prjName { get; private set; }
        /// <summary>
        /// One token is invalid. Two tokens mean a dialog is used and prjName stays null. Otherwise
        /// the third token is the project name and the rest are ignored.
        /// </summary>
        protected override void split()
        {
            
            if (this.splitData.Length<2)
            {
                isValid=false;
            }
            else if (this.splitData.Length==2)
            {
                isValid=true;
                useDialog= true;
            }
            else
            {
                isValid = true;
                useDialog = false;
                prjName = this.splitData[2];
            }
        }
    }
}
