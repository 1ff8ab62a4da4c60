/*
 * Parses the tag command. With two elements in splitData the tag is asked for in a dialog. With
 * more, the third element is the tag name and any further elements are ignored. Fewer than two
 * elements fail the split.
 */
using com.rennebex.kybernetes.command.template;

namespace com.rennebex.kybernetes.command.Control
{
    class AddTagCommandArg : StandardCommandArg
    {
        public bool useDialog { get; private set;}

        public string tagName { get; private set; }

        protected override void split()
        {
            if (this.splitData.Length < 2)//引数が足りない場合
            {
                this.isValid = false;
                return;
            }

            if (this.splitData.Length == 2) //引数が２つしかない場合
            {
                this.isValid = true;
                this.useDialog = true;
                return;
            }
            
            this.isValid = true;
            this.useDialog = false;
            this.tagName = this.splitData[2];
            return;
        }
    }
}
