/*
 * Sets or reports the form's echo flag. When the argument's DoIt is set, Echo_setting is first
 * written to form.Echo. The message then always states the flag's current value as on or off,
 * whether or not it changed.
 */
namespace com.rennebex.kybernetes.command.SYSTEM
{
    class EchoCommand : AbCommand
    {
        private string Message;

        protected override bool execute()
        {
            var param = (EchoCommandArg)this.argument;

            if (param.DoIt)
            {
                form.Echo = param.Echo_setting;
            }

            this.Message
                = "echo は " + ((form.Echo) ? "on" : "off") + "です。";
            return true;
        }

        protected override string turnMessage()
        {
            return this.Message;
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
