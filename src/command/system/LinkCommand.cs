/*
 * Manages command shortcuts in three modes chosen by the argument. List prints every stored pair,
 * remove deletes an existing shortcut, and the default mode adds a new one. Remove refuses a
 * missing shortcut and add refuses an existing one, each with its own error text; otherwise the
 * accessor's result decides success. retStr and errMessage are filled during execute for the
 * message methods.
 */
using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.view;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    class LinkCommand : AbCommand
    {

        private LinkCommandArg param;

        //-----------------------------------------------------------------
        protected override bool execute()
        {
            this.param = (LinkCommandArg)this.argument;

            LinkDataAccessor linkAccessor = LinkDataAccessor.getObject;

            // Looked up before the mode check, so it is also computed in list mode, where it goes
            // unused.
            bool hasLink = linkAccessor.hasLink(param.ShortcutStr);

            bool isSuccess = false;

            //list表示モード
            if (param.listMode)
            {
                List<SimpleDataBean> allLinks = linkAccessor.getAllLink();
                List<string> viewData = new List<string>();

                foreach (SimpleDataBean linkPair in allLinks)
                {
                    viewData.Add(linkPair.Name + " -> " + linkPair.Val);
                }
                form.addMultiText(viewData);

                // List output is written through addMultiText, so the final message is empty.
                this.retStr = string.Empty;
                return true;
            }

            if (param.removeMode)
            {
                if (hasLink)
                {
                    isSuccess = linkAccessor.removeLink(param.ShortcutStr);
                }
                else
                {
                    this.errMessage = "リンク " + param.ShortcutStr + " は存在しないため、削除できません。";
                    isSuccess = false;
                }
            }
            else
            {
                if (hasLink)
                {
                    this.errMessage = "リンク " + param.ShortcutStr + " は既に存在するため、作成できません。";
                    isSuccess = false;
                }
                else
                {
                    isSuccess = linkAccessor.addLink(param.ShortcutStr, param.BaseCommandStr);
                }
            }

            // Set on success and failure alike; in remove mode BaseCommandStr is null, so the text
            // ends at the arrow.
            this.retStr = param.ShortcutStr + "->" +param.BaseCommandStr;

            return isSuccess;
        }

        //-----------------------------------------------------------------
        //returnの値を最後に出しているので、その時に出力する文字
        private string retStr;
        protected override string turnMessage()
        {
            return this.retStr;
        }

        //-----------------------------------------------------------------
        //execute= false returnの値を最後に出しているので、その時に出力する文字
        private string errMessage;
        protected override string turnErrorMessage()
        {
            // Falls back to the default text when no specific reason was set, as when the accessor
            // call itself returns false.
            if (String.IsNullOrEmpty(this.errMessage))
            {
                return this.DefaultErrorMessage;
            }
            else
            {
                return errMessage;
            }
        }

        //-----------------------------------------------------------------
        //splitData= falseの時に出力する文字
        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }


    }
}
