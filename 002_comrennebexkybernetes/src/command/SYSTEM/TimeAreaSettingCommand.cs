/*
 * Reads every time area through TimeAreaDataAccessor and hands the list to the form's time area
 * settings dialog. execute always returns true, the success text is empty, and the error hooks use
 * the shared defaults.
 */
using com.rennebex.kybernetes.control.Dialog;
using com.rennebex.kybernetes.data.accessor;
using System;

using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    /// <summary>
    /// 時間軸設定
    /// </summary>
    class TimeAreaSettingCommand : AbCommand
    {
        protected override bool execute()
        {
            var timeAreaList = TimeAreaDataAccessor.getObject.getAllTimeArea();
            form.invokeTimeareaSettingDialog(timeAreaList);

            return true;
        }

        protected override String turnMessage()
        {
            return String.Empty;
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
