using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using System.Collections.Generic;

namespace com.rennebex.kybernetes.command.system {
    /// <summary>
    /// Lists, removes or adds command shortcuts.
    /// </summary>
    class LinkCommand : AbCommand{
        private LinkCommandArg param;
        private string errMessage;
        private string retStr;
        
        protected override bool execute() {
            param = (LinkCommandArg)this.argument;
            LinkDataAccessor ldad = LinkDataAccessor.getObject;
            // This lookup runs before the mode is checked, even in list mode.
            bool isExistLink = ldad.hasLink(param.ShortcutStr);
            bool ret=false;
            // List mode prints one "name -> command" line per link and returns an empty message.
            if (param.listMode) {
                List<SimpleDataBean> linkList = ldad.getAllLink();
                List<string> linkListStr = new List<string>();
                foreach (SimpleDataBean dto in linkList) {
                    linkListStr.Add(dto.Name + " -> " + dto.Val);
                }
                form.addMultiText(linkListStr);
                retStr = string.Empty;
                return true;
            }
            // Only existing links can be removed and only new ones added; to change a link, remove
            // it and add it again.
            if (param.removeMode) {
                if (isExistLink) {
                    ret = ldad.removeLink(param.ShortcutStr);
                }else{
                    errMessage = "リンク " + param.ShortcutStr + " は存在しないため、削除できません。";
                    ret = false;
                }
            }
            else {
                if (isExistLink) {
                    errMessage = "リンク " + param.ShortcutStr + " は既に存在するため、作成できません。";
                    ret = false;
                }
                else {
                    ret = ldad.addLink(param.ShortcutStr, param.BaseCommandStr);
                }
            }
            // This is set even on failure. The failure text comes from errMessage, or from the
            // default when the accessor itself returned false.
            retStr = param.ShortcutStr + "->" +  param.BaseCommandStr;
            return ret;
        }

        protected override string turnMessage() {
            return retStr;
        }

        protected override string turnErrorMessage() {
            if (string.IsNullOrEmpty(errMessage)) {
                return DefaultErrorMessage;
            }
            else {
                return errMessage;
            }
        }

        protected override string turnSplitErrorMessage() {
            return DefaultSplitErrorMessage;
        }
    }
}
