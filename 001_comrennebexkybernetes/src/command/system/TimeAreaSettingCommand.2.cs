/*
 * Loads every time-area record through TimeAreaDataAccessor and passes the list to the form's
 * time-area settings dialog. It always reports success, leaves the success message empty and reads
 * no argument.
 */
using System.Collections.Generic;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    class TimeAreaSettingCommand : AbCommand
    {
        protected override bool execute()
        {
            //区分一覧取得
            List<TimeAreaData> timeAreaList
                = TimeAreaDataAccessor.getObject.getAllTimeArea();
            
            //ダイアログを呼び出す。
            form.invokeTimeareaSettingDialog(timeAreaList);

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
