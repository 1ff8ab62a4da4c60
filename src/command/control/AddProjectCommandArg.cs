/*
 * Decides how the project name is obtained. Two elements of splitData mean a dialog is to be used,
 * three or more take the name from the third element, and fewer than two are invalid.
 */
using com.rennebex.kybernetes.command.template;

namespace com.rennebex.kybernetes.command.Control
{
    class AddProjectCommandArg : StandardCommandArg
    {
        public bool useDialog { get; private set; }
        public string prjName { get; private set; }

        protected override void split()
        {
            if (splitData.Length < 2)
            {
                this.isValid = false;
                return;
            }
            else if (splitData.Length == 2)
            {
                this.isValid = true;
                this.useDialog = true;
            }
            else
            {
                this.isValid = true;
                this.useDialog = false;
                // Words after the third element are not included in the name.
                this.prjName = splitData[2];
            }
        }

    }
}
