using System;
using com.rennebex.kybernetes.command.template;

namespace com.rennebex.kybernetes.command.change
{
    /// <summary>
    /// 3番目の語を繰り返しの間隔（日数）として読む。0は繰り返しの解除。
    /// </summary>
    class RepeatCommandArg : StandardCommandArg
    {
        public int repeatInterval { get; private set; }

        protected override void split()
        {
            int interval;
            if (this.splitData.Length < 3 || !int.TryParse(this.splitData[2], out interval))
            {
                this.isValid = false;
                return;
            }
            this.repeatInterval = interval;
        }
    }
}
