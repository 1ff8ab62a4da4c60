/*
 * Parses the timer command. No argument selects manual entry of minutes. Otherwise the second
 * token must parse as an integer display number, or getSplitResult reports failure.
 */
using System;

using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command
{
    /// <summary>
    /// TimerCommandの引数初期化用クラス。
    /// </summary>
    class TimerCommandArg : CommandArg
    {
        private Boolean isValid;

        /// <summary>
        /// タイマーを入力モードにすればtrue
        /// </summary>
        public Boolean manualSetting { get; private set; }
        /// <summary>
        /// sortId初期化
        /// </summary>
        public Int32 sortID { get; private set; }

        public Boolean getSplitResult()
        {
            return isValid;
        }

        /// <summary>
        /// オペレーション文字列を引数に分離し、引数無し時は手動セッティングに、
        /// 引数アリの場合は数字を入れる。
        /// </summary>
        /// <param name="arguments"></param>
        public void split(String arguments)
        {
            String[] tempargs = arguments.Split(' ');

            // For example, "timer" alone sets manualSetting to true, "timer 3" sets sortID to 3,
            // and "timer x" is invalid. Tokens after the second are ignored.
            if (tempargs.Length < 2)
            {
                this.manualSetting = true;
                this.isValid = true;
                return;
            }

            // manualSetting is cleared before parsing, so a failed parse still leaves manual mode
            // off.
            this.manualSetting = false;

            //sortIdにパース
            Int32 pSortId;
            if (Int32.TryParse(tempargs[1], out pSortId))
            {
                this.sortID = pSortId;
                this.isValid = true;

            }
            else
            {
                this.isValid = false;
            }
        }
    }
}
