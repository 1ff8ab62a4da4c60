/*
 * Parses the optional postpone target from the third element of splitData, which the
 * StandardCommandArg base fills. The target is either a date or a day count, or neither when there
 * are only two elements.
 */
using System;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.command.template;

namespace com.rennebex.kybernetes.command.Control
{
    class DelayCommandArg : StandardCommandArg
    {
        public DateComponent nextDate { get; private set; }
        public int DateToSkip { get; private set; }

        protected override void split()
        {
            if (splitData.Length == 3)
            {
                //パラメータが三つあるとき
                if (splitData[2].Contains("/"))
                {
                    //ひとつめは年月日指定
                    this.nextDate = new DateComponent(splitData[2].Replace("/", ""));
                }
                else if (splitData[2].Length < 4)
                {
                    //4文字未満の場合は日数指定
                    int days;
                    // Text of up to three characters is a day count: "3" gives DateToSkip 3, while
                    // "ab" fails TryParse and marks the input invalid.
                    if (!int.TryParse(splitData[2], out days))
                    {
                        this.isValid = false;
                        return;
                    }
                    this.DateToSkip = days;
                }
                else
                {
                    this.nextDate = new DateComponent(splitData[2]); //4桁以上の場合、年月日指定として認める。
                }

                this.isValid = true;
                
            }
            else if (this.splitData.Length == 2)
            {
                this.nextDate = null;
                // int.MinValue marks that no day count was given, alongside a null nextDate.
                this.DateToSkip = int.MinValue;
                this.isValid = true;
            }
            else
            {
                this.isValid = false;
            }
        }
    }
}
