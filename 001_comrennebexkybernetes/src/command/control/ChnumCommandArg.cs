/*
 * Parses the target sort number for the renumber command from the third element of splitData. "7"
 * sets nextSortID to 7, while a missing third element or a non-integer word such as "x" clears
 * isValid.
 */
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.Control
{
    class ChnumCommandArg : StandardCommandArg
    {
        public int nextSortID { get; private set; }
        protected override void split()
        {
            if (this.splitData.Length == 2)//引数が２つしかない場合
            {
                this.isValid = false;
                return;
            }

            int nextid;
            if (int.TryParse(this.splitData[2], out nextid))//int parseできるかどうか
            {
                this.nextSortID = nextid;
                return;
            }

            this.isValid = false;
            return;
        }
    }
}
