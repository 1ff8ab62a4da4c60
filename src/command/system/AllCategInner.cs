/*
 * Loads every category through the category accessor's shared instance and passes the list to the
 * form's category settings dialog. It always returns true and shows no success message.
 */
using System.Collections.Generic;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.system
{
    class AllCategInner : AbCommand
    {
        protected override bool execute()
        {
            List<CategoryData> allCategs =
                CategoryDataAccessor.getObject.getAllCategory();
            // The list is passed exactly as the accessor returns it, so the dialog receives it
            // even when it is empty.
            this.form.invokeCategSettingDialog(allCategs);
            return true;
        }


        protected override string turnMessage()
        {
            //No message needed
            return string.Empty;
        }

        protected override string turnErrorMessage()
        {
            return DefaultErrorMessage;
        }

        protected override string turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }
    }
}
