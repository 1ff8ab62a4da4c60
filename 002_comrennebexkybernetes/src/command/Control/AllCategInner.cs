/*
 * Loads every category through CategoryDataAccessor and passes the list to the form's category
 * settings dialog. execute always returns true, the success text is an empty string, and the error
 * hooks fall back to the shared default messages.
 */
using System;

using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.Control
{
    /// <summary>
    /// allcategコマンド
    /// </summary>
    class AllCategInner : AbCommand
    {
        protected override bool execute()
        {
            List<CategoryData> retlist = CategoryDataAccessor.getObject.getAllCategory();
            form.invokeCategSettingDialog(retlist);
            return true;
        }

        protected override String turnMessage()
        {
            return string.Empty;
        }

        protected override String turnErrorMessage()
        {
            return DefaultErrorMessage;
        }

        protected override String turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }
    }
}
