/*
 * Checks the new time-area code for a change-area command, taken from the third element of the
 * inherited splitData. An accepted value is stored upper-cased in nextTimeArea, and isValid
 * records whether it was accepted.
 */
using System;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;

using command = com.rennebex.kybernetes.command.template;
using System.Text.RegularExpressions;

namespace com.rennebex.kybernetes.command.Control
{
    class ChAreaCommandArg : command.StandardCommandArg
    {
        public string nextTimeArea { get; private set; }

        protected override void split()
        {
            if (this.splitData.Length == 2) //引数が２つしかない場合
            {
                this.isValid = false;
                return;
            }

            string nextarea = this.splitData[2];

            // The pattern matches a letter anywhere in the word, not the whole word, so "b"
            // becomes "B" and "x9" passes as "X9", while a word with no letter, such as "12",
            // fails.
            if (Regex.IsMatch(nextarea, @"[a-zA-Z]"))//a-zにマッチ
            {
                this.nextTimeArea = nextarea.ToUpper();//挿入前に大文字に変換
                this.isValid = true;
                return;
            }

            this.isValid = false;
            return;
        }
    }
}
