/*
 * Manages link entries through LinkDataAccessor, each pairing a shortcut name with a target
 * command string. LinkCommandArg picks one of three modes: list prints every link as "name ->
 * value", remove deletes an existing shortcut, and the default mode adds a new one. Removing a
 * missing link or adding an existing one fails with a specific errMessage. Other false results
 * from the accessor leave errMessage empty, so the default error text is used.
 */
using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    /// <summary>
    /// カスタムコマンドリンク
    /// </summary>
    class LinkCommand : AbCommand
    {
        private LinkCommandArg param;
        String errMessage;
        String retStr;

        protected override bool execute()
        {
            this.param = (LinkCommandArg)base.argument;

            LinkDataAccessor accessorObject = LinkDataAccessor.getObject;

            var exist = accessorObject.hasLink(this.param.ShortcutStr);
            var result = false;

            if (this.param.listMode)
            {
                var allLink = accessorObject.getAllLink();
                var arrLink = new List<string>();
                
                allLink.ForEach(l => arrLink.Add(l.Name + " -> " + l.Val));

                this.form.addMultiText(arrLink);
                // List mode returns an empty success text because the links were already written
                // through addMultiText.
                this.retStr = String.Empty;

                return true;
            }
            else if (this.param.removeMode)
            {
                if (exist)
                {
                    result = accessorObject.removeLink(param.ShortcutStr);
                }
                else
                {
                    errMessage = "リンク " + param.ShortcutStr + " は存在しないため、削除できません。";
                    result = false;
                }
            }
            else
            {
                if (exist)
                {
                    errMessage = "リンク " + param.ShortcutStr + " は既に存在するため、作成できません。";
                    result = false;
                }
                else
                {
                    result = accessorObject.addLink(this.param.ShortcutStr, this.param.BaseCommandStr);
                }
            }

            // retStr is set even when the operation fails. In remove mode BaseCommandStr is null,
            // and C# concatenation treats null as empty, so the text ends in a bare arrow, for
            // example "foo->".
            retStr = param.ShortcutStr + "->" + param.BaseCommandStr;
            
            return result;
        }

        protected override String turnMessage()
        {
            return retStr;
        }

        protected override String turnErrorMessage()
        {
            // errMessage is set only by the two existence checks, so any other false result uses
            // the shared default.
            if (String.IsNullOrEmpty(errMessage))
            {
                return DefaultErrorMessage;
            }
            else
            {
                return errMessage;
            }
        }

        protected override String turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }
    }
}
