/*
 * Loads every category through CategoryDataAccessor and passes the list to the form's category
 * settings dialog. It reads no argument and always reports success with an empty message.
 */
using System.Collections.Generic;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.Control
{
    class AllCategInner : AbCommand
    {
        protected override bool execute()
        {
            //既存カテゴリ一覧取得
            List<CategoryData> categorylist
                        = CategoryDataAccessor.getObject.getAllCategory();

            //カテゴリ設定ダイアログを呼び出す。
            form.invokeCategSettingDialog(categorylist);

            return true;
        }

        protected override string turnMessage()
        {
            return string.Empty;
        }

        protected override string turnErrorMessage()
        {
            return this.DefaultErrorMessage;
        }

        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }
    }
}
