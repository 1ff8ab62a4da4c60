using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.system
{
    class DateCommand : AbCommand
    {
        private DateCommandArg param;

        protected override bool execute()
        {
            // The cast assumes the argument object built for this command is a DateCommandArg; any
            // other type throws here.
            this.param = (DateCommandArg)this.argument;//cast!
            //set new today date:
            // The accessor's result decides success, so a rejected date routes to the error
            // message.
            return SettingDataAccessor.getObject.setToday(this.param.TodayDateComp);
        }

        protected override string turnMessage()
        {
            // Reads param set in execute, so this must only be called after execute has run.
            return "現在の日付を " + this.param.TodayDateComp.getDateString() + " に変更しました。";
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
